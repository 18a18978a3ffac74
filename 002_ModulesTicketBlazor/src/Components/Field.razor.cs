/*
 * Renders a span holding the child content. Its class string joins the caller's class, a tone
 * class and a size class picked by the write-only Primary and Size parameters, a width token and
 * an optional bold class. Primary or Size values it does not recognise map to an empty class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class Field : BaseComponent
{
    [Parameter]
    public bool Bold { get; set; }

    [Parameter]
    public string Width { get; set; }

    private string primaryStyleClass { get; set; } = "";

    [Parameter]
    public string Primary
    {
        set
        {
            primaryStyleClass = value switch
            {
                "light" => "text-blue-200",
                "dark" => "text-blue-500",
                _ => ""
            };
        }
    }
    private string sizeStyleClass { get; set; } = "";

    [Parameter]
    public string Size
    {
        set
        {
            sizeStyleClass = value switch
            {
                "sm" => "text-sm",
                "xs" => "text-xs",
                "large" => "text-lg",
                "base" => "text-base",
                _ => ""
            };
        }
    }

    [Parameter]
    public bool Skeleton { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "style", Style);
        // For example, Primary "dark", Size "sm", Width "full", Bold true and no StyleClass give "
        // text-blue-500 text-sm text-700 w-full font-bold value-field"; an unset Width leaves a
        // bare "w-".
        builder.AddAttribute(2, "class", StyleClass + " " + primaryStyleClass + " " + sizeStyleClass + " text-700 w-" + Width + " " + (Bold ? "font-bold" : "") + " value-field");
        builder.AddAttribute(3, "b-jpylz4gn3w");
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
    }
}
