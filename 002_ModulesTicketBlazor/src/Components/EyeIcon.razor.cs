/*
 * Renders an SVG icon on a 24 by 24 viewBox, built the same way as EyeCrossIcon. Color becomes the
 * svg's CSS color, the stroke is currentColor, and both paths in the markup frame inherit it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class EyeIcon : ComponentBase
{
    /// <summary>
    /// Defaults to 24, one pixel per viewBox unit; only the width is written, so the height is left
    /// to the square viewBox and any CSS.
    /// </summary>
    [Parameter] public int Width { get; set; } = 24;
    
    [Parameter] public string Color { get; set; } = "#ADB5BD";

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "svg");
        __builder.AddAttribute(1, "width", Width);
        __builder.AddAttribute(2, "style", "color: " + Color + ";");
        __builder.AddAttribute(3, "xmlns", "http://www.w3.org/2000/svg");
        __builder.AddAttribute(4, "stroke", "currentColor");
        __builder.AddAttribute(5, "viewBox", "0 0 24 24");
        __builder.AddAttribute(6, "fill", "none");
        // Both paths sit in one markup frame, so Blazor keeps or replaces them together rather
        // than diffing them individually.
        __builder.AddMarkupContent(7, "<path d=\"M14.122 9.87999C15.293 11.051 15.293 12.952 14.122 14.125C12.951 15.296 11.05 15.296 9.87703 14.125C8.70603 12.954 8.70603 11.053 9.87703 9.87999C11.05 8.70699 12.95 8.70699 14.122 9.87999Z\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n\t<path d=\"M3 12C3 11.341 3.152 10.689 3.446 10.088C4.961 6.991 8.309 5 12 5C15.691 5 19.039 6.991 20.554 10.088C20.848 10.689 21 11.341 21 12C21 12.659 20.848 13.311 20.554 13.912C19.039 17.009 15.691 19 12 19C8.309 19 4.961 17.009 3.446 13.912C3.152 13.311 3 12.659 3 12Z\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>");
        __builder.CloseElement();
    }
}
