/*
 * Renders a read-only pair: a gray, light label above its value, inside a vertical flex div that
 * carries the caller's inline style and extra classes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Layout;

namespace Modules.Ticket.Blazor.Components;
public partial class FixedLabelValue : ComponentBase
{
    [Parameter]
    public string StyleClass { get; set; }

    [Parameter]
    public string Style { get; set; }

    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public string Value { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", Style);
        // Caller classes come first and the fixed ones are appended, so a null StyleClass leaves a
        // class string that starts with a space.
        builder.AddAttribute(2, "class", StyleClass + " Fixed-labelvalue flex flex-column gap-2");
        builder.OpenElement(3, "label");
        builder.AddAttribute(4, "class", "text-gray-500 font-light");
        builder.AddContent(5, Label);
        builder.CloseElement();
        builder.AddMarkupContent(6, "\r\n    ");
        builder.OpenElement(7, "span");
        builder.AddContent(8, Value);
        builder.CloseElement();
        builder.CloseElement();
    }
}
