/*
 * Calls the page's JavaScript function NotifyMe with a title through IJSRuntime. Notification
 * groups optional display settings, and a null in any nullable field means unset.
 */
using Microsoft.JSInterop;

namespace Modules.Ticket.Blazor.Services;

public class NotificationService
{
    private readonly IJSRuntime jsRuntime;

    public NotificationService(IJSRuntime JSRuntime)
    {
        jsRuntime = JSRuntime;
    }

    public async Task ShowNotificationAsync(string title, Notification options = null)
    {
        await this.jsRuntime.InvokeVoidAsync("NotifyMe", title);
    }
}

public class Notification
{
    public string Body { get; set; }
    public string Icon { get; set; }
    public string Badge { get; set; }
    public bool? RequireInteraction { get; set; }
    public int? TimeoutInMs { get; set; }
}
