/*
 * Builds the SVG element by element so that stroke colour, size, style and class can flow from
 * parameters, while the clip path definition stays raw markup. Width and Height scale a 16 by 16
 * viewBox, and all three stroked paths read the same Color value, so one parameter recolours them
 * all. The group's clip-path refers to the id declared in the defs frame near the end, and the two
 * must keep the same id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

/// <summary>
/// Download arrow over a tray. Size, stroke colour, inline style and CSS class can be set.
/// </summary>
public class DownloadIcon : ComponentBase
{
    [Parameter] public string? Style { get; set; }

    [Parameter] public string? StyleClass { get; set; }

    /// <summary>
    /// Width and Height default to 24 against a 16-unit viewBox, a scale of 1.5, so the 1.5-unit
    /// strokes draw 2.25 pixels wide.
    /// </summary>
    [Parameter] public int Width { get; set; } = 24;

    [Parameter] public int Height { get; set; } = 24;
    
    /// <summary>
    /// Written directly as each path's stroke attribute; a null Color leaves the strokes without
    /// that attribute.
    /// </summary>
    [Parameter] public string Color { get; set; } = "#000000";

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "svg");
        __builder.AddAttribute(1, "class", StyleClass);
        __builder.AddAttribute(1, "style", Style);
        __builder.AddAttribute(2, "width", Width);
        __builder.AddAttribute(3, "height", Height);
        __builder.AddAttribute(4, "viewBox", "0 0 16 16");
        __builder.AddAttribute(5, "fill", "none");
        __builder.AddAttribute(6, "xmlns", "http://www.w3.org/2000/svg");
        // StyleClass is also applied to the g and to each path, so a CSS rule on that class
        // matches every one of these elements, not only the svg.
        __builder.OpenElement(7, "g");
        __builder.AddAttribute(8, "clip-path", "url(#clip0_27768_38459)");
        __builder.AddAttribute(9, "class", StyleClass);
        __builder.OpenElement(10, "path");
        __builder.AddAttribute(11, "d", "M10.3702 7.40723L7.99957 9.77789L5.62891 7.40723");
        __builder.AddAttribute(12, "class", StyleClass);
        __builder.AddAttribute(13, "stroke", Color);
        __builder.AddAttribute(14, "stroke-width", "1.5");
        __builder.AddAttribute(15, "stroke-linecap", "round");
        __builder.AddAttribute(16, "stroke-linejoin", "round");
        __builder.CloseElement();
        __builder.AddMarkupContent(17, "\r\n\t\t");
        __builder.OpenElement(18, "path");
        __builder.AddAttribute(19, "d", "M8 2.6665V9.77784");
        __builder.AddAttribute(20, "class", StyleClass);
        __builder.AddAttribute(21, "stroke", Color);
        __builder.AddAttribute(22, "stroke-width", "1.5");
        __builder.AddAttribute(23, "stroke-linecap", "round");
        __builder.AddAttribute(24, "stroke-linejoin", "round");
        __builder.CloseElement();
        __builder.AddMarkupContent(25, "\r\n\t\t");
        __builder.OpenElement(26, "path");
        __builder.AddAttribute(27, "d", "M13.3346 10.9629C13.3346 11.5916 13.0849 12.1946 12.6403 12.6392C12.1957 13.0838 11.5927 13.3336 10.964 13.3336H5.03864C4.4099 13.3336 3.80691 13.0838 3.36232 12.6392C2.91773 12.1946 2.66797 11.5916 2.66797 10.9629");
        __builder.AddAttribute(28, "class", StyleClass);
        __builder.AddAttribute(29, "stroke", Color);
        __builder.AddAttribute(30, "stroke-width", "1.5");
        __builder.AddAttribute(31, "stroke-linecap", "round");
        __builder.AddAttribute(32, "stroke-linejoin", "round");
        __builder.CloseElement();
        // The first CloseElement ends the g opened at sequence 7, so the defs below are siblings
        // of the group inside the svg, which the final CloseElement ends.
        __builder.CloseElement();
        __builder.AddMarkupContent(33, "\r\n\t");
        __builder.AddMarkupContent(34, "<defs><clipPath id=\"clip0_27768_38459\"><rect width=\"16\" height=\"16\" fill=\"white\"></rect></clipPath></defs>");
        __builder.CloseElement();
    }
}
