/*
 * Renders a case status badge: a style block with one color rule per status, then a div classed
 * "badge" plus a status class, with the status's description as its label. OnParametersSet maps
 * Value to that class each time parameters are set, so the render that follows uses the class for
 * the current Value.
 */
using Modules.Ticket.Cases;
using Modules.Ticket.Ticket;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class CaseBadgeStatus : ComponentBase
{
    [Parameter] public string Content { get; set; } = "";
    [Parameter] public CaseStatuses Value { get; set; }
    /// <summary>
    /// Not a parameter; it starts as "new" and is overwritten in OnParametersSet before each render
    /// that follows new parameters.
    /// </summary>
    public string StatusClass { get; set; } = "new";

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<style>\r\n\t.new {\r\n\t\tbackground-color: #DCF2FA !important;\r\n\t\tcolor: #006D94 !important;\r\n\t}\r\n\r\n\t.replied {\r\n\t\tbackground-color: #D1E7DD !important;\r\n\t\tcolor: #146C43 !important;\r\n\t}\r\n\t.send {\r\n\t\tbackground-color: #D1E7DD !important;\r\n\t\tcolor: #146C43 !important;\r\n\t}\r\n\r\n\t.done-support {\r\n\t\tbackground-color: #FFF3CD !important;\r\n\t\tcolor: #664D03 !important;\r\n\t}\r\n\t.done-customer {\r\n\t\tbackground-color: #FADCDF !important;\r\n\t\tcolor: #B02A37 !important;\r\n\t}\r\n\r\n\t.reffered {\r\n\t\tbackground-color: #DCF2FA !important;\r\n\t\tcolor: #006D94 !important;\r\n\t}\r\n\r\n</style>\r\n\r\n");
        __builder.OpenElement(1, "div");
        __builder.AddAttribute(2, "class", "badge " + StatusClass);
        __builder.AddAttribute(3, "style", "line-height: 16px;");
        __builder.OpenElement(4, "label");
        // The label text comes from the enum's description via EnumHelper, not from Content, which
        // this render never reads.
        __builder.AddContent(5, EnumHelper.GetDescription(Value));
        __builder.CloseElement();
        __builder.CloseElement();
    }

    protected override void OnParametersSet() => SetStatusClass();

    private void SetStatusClass()
    {
        // Values outside the listed cases fall back to "new", so the badge still gets a color
        // rule; for example Reply maps to "replied".
        StatusClass = Value switch
        {
            CaseStatuses.New => "new",
            CaseStatuses.Reply => "replied",
            CaseStatuses.Send => "send",
            CaseStatuses.DoneSupport => "done-support",
            CaseStatuses.DoneCustomer => "done-customer",
            CaseStatuses.Reffered => "reffered",
            _ => "new"
        };
    }
}
