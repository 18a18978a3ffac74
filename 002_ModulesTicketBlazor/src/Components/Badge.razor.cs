/*
 * Renders a div badge whose class joins the caller's class, a colour class chosen from Severity,
 * and "badge", with Value as its text. Setting Severity rewrites SeverityStyleClass, so if both
 * are passed, whichever is assigned last wins.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class Badge : ComponentBase
{
    [Parameter]
    public string StyleClass { get; set; }

    [Parameter]
    public string Style { get; set; }

    [Parameter]
    public string Value { get; set; }

    [Parameter]
    public string SeverityStyleClass { get; set; } = "primary-badge";
    private string severity = "primary";

    [Parameter]
    public string Severity
    {
        get { return severity; }
        set
        {
            severity = value;
            // Unknown names such as "warning" fall back to "primary-badge", while the getter still
            // returns the raw value that was set.
            SeverityStyleClass = value switch
            {
                "primary" => "primary-badge",
                "danger" => "danger-badge",
                "secondary" => "secondary-badge",
                "info" => "info-badge",
                "success" => "success-badge",
                _ => "primary-badge"
            };
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", Style);
        // A null StyleClass concatenates as empty, so Severity "danger" alone gives the class "
        // danger-badge badge".
        builder.AddAttribute(2, "class", StyleClass + " " + SeverityStyleClass + " badge");
        builder.AddAttribute(3, "b-ds45dg3j9v");
        builder.AddContent(4, Value);
        builder.CloseElement();
    }
}
