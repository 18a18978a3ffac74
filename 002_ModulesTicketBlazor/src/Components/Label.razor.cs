/*
 * Renders a label element whose classes combine caller styling, a width class, a size class and
 * optional bold; it shows ChildContent when given and otherwise the Value text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public partial class Label : ComponentBase
{
    [Parameter]
    public string StyleClass { get; set; }

    [Parameter]
    public string Style { get; set; }

    [Parameter]
    public string Value { get; set; }

    [Parameter]
    public string Title { get; set; }

    [Parameter] public string SizeStyleClass { get; set; } = "text-sm";
    [Parameter] public string Width { get; set; }

    [Parameter]
    public bool Bold
    { get; set; }
    /// <summary>
    /// Write-only: it maps a size name onto SizeStyleClass, and any unrecognized name falls back to
    /// text-base, so "small" gives text-sm but "xl" gives text-base.
    /// </summary>
    [Parameter]
    public string Size
    {
        set
        {
            SizeStyleClass = value switch
            {
                "small" => "text-sm",
                "md" => "text-md",
                "base" => "text-base",
                "large" => "text-lg",
                _ => "text-base",
            };
        }
    }
    [Parameter]
    public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "title", Title);
        builder.AddAttribute(2, "style", Style);
        // Example: StyleClass "a", Width "full", default size and Bold true give "a w-full text-sm
        // text-700 font-bold"; a null Width still leaves a bare "w-".
        builder.AddAttribute(3, "class", StyleClass + " w-" + Width + " " + SizeStyleClass + " text-700 " + (Bold ? "font-bold" : ""));
        if (ChildContent == null)
        {
            builder.AddContent(4, Value);
        }
        else
        {
            builder.AddContent(5, ChildContent);
        }
        builder.CloseElement();
    }
}
