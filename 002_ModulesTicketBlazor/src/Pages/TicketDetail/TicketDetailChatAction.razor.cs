/*
 * Renders a chat input bar pinned to the bottom of its container, with a send button, an
 * attachment button and a one-row textarea. Clicking the send button only sets ShowSendMenuOption
 * to true. The textarea is static markup with no binding, so this component never reads what is
 * typed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Modules.Ticket.Blazor.Components;

namespace Modules.Ticket.Blazor.Pages.TicketDetail;
public class TicketDetailChatAction : ComponentBase
{
    [Parameter]
    public EventCallback OnSend { get; set; }

    [Parameter]
    public bool ShowSendMenuOption { get; set; } = false;
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "w-full flex bg-white shadow-3 border-round align-items-center absolute bottom-0");
        __builder.OpenElement(2, "button");
        __builder.AddAttribute(3, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
{
    // This assignment changes only local state. The next time the parent renders and passes
    // ShowSendMenuOption, the passed value overwrites it.
    ShowSendMenuOption = true;
}));
        __builder.AddAttribute(4, "title", "ارسال");
        __builder.AddAttribute(5, "class", "absolute left-0 ml-3");
        __builder.OpenComponent<Modules.Ticket.Blazor.Components.SendIcon>(6);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(7, "\r\n    ");
        __builder.OpenElement(8, "button");
        __builder.AddAttribute(9, "class", "mr-3");
        __builder.AddAttribute(10, "title", "پیوست");
        __builder.OpenComponent<Modules.Ticket.Blazor.Components.AttachmentIcon>(11);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(12, "\r\n    <textarea class=\"p-3 w-full border-round outline-none\" rows=\"1\" placeholder=\"اینجا بنویسید...\"></textarea>");
        __builder.CloseElement();

    }
}
