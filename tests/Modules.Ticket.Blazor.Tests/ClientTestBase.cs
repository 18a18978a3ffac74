using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Modules.Ticket.Blazor.Interfaces;
using Modules.Ticket.Blazor.Models.Acounting;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Newtonsoft.Json;

// ToastService and MessageBox are process-wide statics whose hosts render on the renderer of the test that
// shows them, so the client's tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Modules.Ticket.Blazor.Tests;

/// <summary>
/// The gateway stand-in, hosted in process.
/// </summary>
public class GatewayFactory : WebApplicationFactory<TicketingGateway.Store>;

/// <summary>
/// Renders the client's components with the services Program.cs registers; their HttpClient goes into the
/// gateway stand-in, and the browser's local storage is kept in memory.
/// </summary>
public abstract class ClientTestBase : BunitContext, IClassFixture<GatewayFactory>
{
    protected ClientTestBase(GatewayFactory gateway)
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["BaseUrl"] = "http://localhost/" }).Build());
        Services.AddTicketingClient("http://localhost/");
        Services.AddScoped(_ => gateway.CreateClient());
        Services.AddScoped<IWebStorageManager, MemoryStorage>();
        DefaultWaitTimeout = Wait;
        _toasts = ToastService.ToastServiceChange().Subscribe(t => { lock (Toasts) Toasts.Add(t.Message); });
        _messages = MessageBox.Change().Subscribe(m => { lock (Messages) Messages.Add(m.Item2?.ToString()); });
    }

    protected static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
    private readonly IDisposable _toasts, _messages;

    /// <summary>
    /// The toasts and message-box texts published while the test runs.
    /// </summary>
    protected List<string> Toasts { get; } = new();
    protected List<string> Messages { get; } = new();

    protected bool Toasted(string message) { lock (Toasts) return Toasts.Contains(message); }

    protected string Uri => Get<NavigationManager>().Uri;

    /// <summary>
    /// Runs typing and clicks on the renderer's dispatcher, after the work already queued there, so they find
    /// the current markup.
    /// </summary>
    protected Task Act(Action action) => Renderer.Dispatcher.InvokeAsync(action);

    /// <summary>Finds and clicks on the renderer's thread, so no render comes between the two.</summary>
    protected static Task Click<T>(IRenderedComponent<T> cut, string selector, string text) where T : IComponent =>
        cut.InvokeAsync(() => cut.FindAll(selector).First(e => e.TextContent.Contains(text)).Click());

    protected override void Dispose(bool disposing)
    {
        _toasts.Dispose();
        _messages.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// A registered service (the cast picks the provider's GetRequiredService over Volo.Abp's one for collections).
    /// </summary>
    protected T Get<T>() => ((IServiceProvider)Services).GetRequiredService<T>();

    protected Task<MessageContract<LoginToken>> SignInAsync(string userName, string password) =>
        Get<AuthService>().Login<LoginToken>(new UserLoginInfo { Username = userName, Password = password });

    private class MemoryStorage : IWebStorageManager
    {
        private readonly Dictionary<string, string> _items = new();

        public Task<T> GetItemAsync<T>(string key, CancellationToken cancellationToken = default) =>
            Task.FromResult(_items.TryGetValue(key, out var json) ? JsonConvert.DeserializeObject<T>(json) : default);

        public Task SetItemAsync<T>(string key, T data, CancellationToken cancellationToken = default)
        {
            _items[key] = JsonConvert.SerializeObject(data);
            return Task.CompletedTask;
        }

        public Task RemoveItemAsync(string key, CancellationToken cancellationToken = default)
        {
            _items.Remove(key);
            return Task.CompletedTask;
        }

        public Task<bool> ContainKeyAsync(string key, CancellationToken cancellationToken = default) =>
            Task.FromResult(_items.ContainsKey(key));
    }
}
