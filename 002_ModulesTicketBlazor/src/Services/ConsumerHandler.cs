/*
 * Reacts to HTTP consumer events. On a 401 rejection it drops the stored auth token and sends the
 * user to the login page, while the sending and finished hooks only write to the console.
 */
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Interfaces;
using Melvelin.Shared.Interfaces;
using Melvelin.Shared.RespondConsumer;
using System.Net;

namespace Modules.Ticket.Blazor.Services;
public class ConsumerHandler : IConsumerIndicatorHandler
{
    private readonly NavigationManager _navigator;
    private readonly IWebStorageManager _storageWeb;
    public ConsumerHandler(NavigationManager navigator, IWebStorageManager storageWeb)
    {
        _navigator = navigator;
        _storageWeb = storageWeb;
    }
    public async Task OnConsumerRejected(ConsumerRejected consumerRejected)
    {
        // Only the path is compared, so a query string or fragment on the current URI does not
        // affect the check.
        string uriPath = new UriBuilder(_navigator.Uri).Path;
        // Skipping the redirect when the path already contains "/Login" (case-sensitive) avoids
        // navigating from the login page to itself, and any other status code is ignored.
        if (consumerRejected.StatusCode == HttpStatusCode.Unauthorized && !uriPath.Contains("/Login"))
        {
            // The token is removed before navigating, so the login page starts without the old
            // token.
            await this._storageWeb.RemoveItemAsync("AuthTokenKey");
            // forceLoad and replace are both false, so navigation stays client-side and adds a
            // history entry.
            _navigator.NavigateTo("/Login",false,false);
            Console.WriteLine(consumerRejected);
        }
    }
    public Task OnFinished<T>(T request) where T : IRequest
    {
        Console.WriteLine("OnFinished");
        return Task.CompletedTask;
    }

    public Task OnSending<T>(T request) where T : IRequest
    {
        Console.WriteLine("ONSending");
        return Task.CompletedTask;
    }
}
