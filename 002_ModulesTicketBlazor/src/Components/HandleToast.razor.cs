/*
 * Hosts a single FadingToast and shows it whenever the toast service pushes a notification.
 * OnInitialized subscribes to ToastService.ToastServiceChange(), and each notification overwrites
 * severity and message, sets the toast visible and asks for a rerender. The toast reports hiding
 * back through VisibilityChanged, which clears ToastVisible so the next notification can show it
 * again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Services;

namespace Modules.Ticket.Blazor.Components
{
    public partial class HandleToast : ComponentBase, IDisposable
    {
        private bool ToastVisible { get; set; }
        private string ToastMessage { get; set; }
        private string ToastSeverity { get; set; }
        private IDisposable _subscription;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<FadingToast>(0);
            builder.AddComponentParameter(1, "Severity", ToastSeverity);
            builder.AddComponentParameter(2, "Title", ToastMessage);
            builder.AddComponentParameter(3, "Summery", ToastMessage);
            builder.AddComponentParameter(4, "Visibility", ToastVisible);
            // Writes the toast's own visibility change back into ToastVisible, so this host's
            // state follows the fade-out.
            builder.AddComponentParameter(5, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => ToastVisible = value));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // The subscription ends with the component (Dispose), so a removed toast host is not
            // asked to render.
            _subscription = ToastService.ToastServiceChange()
                    .Subscribe(toast =>
                    {
                        Console.WriteLine("Toast Service Change");
                        ToastSeverity = toast.Level;
                        ToastMessage = toast.Message;
                        ToastVisible = true;
                        StateHasChanged();
                    });

        }

        /// <summary>
        /// Null-conditional, so disposing before OnInitialized has subscribed does nothing.
        /// </summary>
        public void Dispose() => _subscription?.Dispose();
    }
}
