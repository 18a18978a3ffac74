/*
 * Renders a ticket status badge: a style block with four color rules, then a div classed "badge"
 * plus a status class, holding a short status label. Class and text both come from Value through
 * separate switches. The class is set in OnParametersSet, while the text is computed on each
 * render.
 */
using Modules.Ticket.Tickets;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class TicketBadgeStatus : ComponentBase
{
    [Parameter] public string Content { get; set; } = "";
    [Parameter] public TicketStatuses Value { get; set; }
    public string StatusClass { get; set; } = "todo";

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<style>\r\n\r\n\t.todo {\r\n\t\tbackground-color: #DC3545 !important;\r\n\t\tcolor: #FFFFFF !important;\r\n\t}\r\n\r\n\t.inprogress {\r\n\t\tbackground-color: #FFC107 !important;\r\n\t\tcolor: #343A40 !important;\r\n\t}\r\n\r\n\t.done {\r\n\t\tbackground-color: #32B277 !important;\r\n\t\tcolor: #FFFFFF !important;\r\n\t}\r\n\r\n\t.canceled {\r\n\t\tbackground-color: #343A40 !important;\r\n\t\tcolor:#FFFFFF !important;\r\n\t}\r\n\r\n</style>\r\n\r\n");
        __builder.OpenElement(1, "div");
        // With no value given, this adds a bare "style" attribute to the div.
        __builder.AddAttribute(2, "style");
        __builder.AddAttribute(3, "class", "badge " + StatusClass);
        __builder.AddContent(4, GetContent());
        __builder.CloseElement();
    }

    protected override void OnParametersSet() => SetStatusClass();

    private void SetStatusClass()
    {
        StatusClass = Value switch
        {
            TicketStatuses.ToDo => "todo",
            TicketStatuses.InProgress => "inprogress",
            TicketStatuses.Done => "done",
            TicketStatuses.Canceled => "canceled",
            _ => "todo"
        };
    }
    private string GetContent()
    {
        // The label is fixed per status here and the Content parameter is not used; for example
        // InProgress shows "Doing".
        return Value switch
        {
            TicketStatuses.ToDo => "To Do",
            TicketStatuses.InProgress => "Doing",
            TicketStatuses.Done => "Done",
            TicketStatuses.Canceled => "canceled",
            _ => "To Do"
        };
    }
}
