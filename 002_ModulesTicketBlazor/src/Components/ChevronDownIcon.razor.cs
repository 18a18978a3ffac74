/*
 * Renders an SVG icon whose pixel width comes from the Width parameter and scales a 512 by 512
 * viewBox. The svg element's attributes are added one by one so that the width can vary, while the
 * path stays a single fixed markup frame.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class ChevronDownIcon : ComponentBase
{
    /// <summary>
    /// Defaults to 18 when the parent does not set it, which draws the 512-unit viewBox at 18/512,
    /// about 0.035 pixels per unit. No height attribute is written, so the height is left to the
    /// square viewBox and any CSS.
    /// </summary>
    [Parameter] public int Width { get; set; } = 18;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // This markup frame is emitted before the svg element as a sibling, not inside it.
        __builder.AddMarkupContent(0, "\r\n<?xml version=\"1.0\" encoding=\"iso-8859-1\" ?>\r\n\r\n\r\n");
        __builder.OpenElement(1, "svg");
        __builder.AddAttribute(2, "width", Width);
        __builder.AddAttribute(3, "version", "1.1");
        __builder.AddAttribute(4, "id", "Layer_1");
        __builder.AddAttribute(5, "xmlns", "http://www.w3.org/2000/svg");
        __builder.AddAttribute(6, "xmlns:xlink", "http://www.w3.org/1999/xlink");
        __builder.AddAttribute(7, "x", "0px");
        __builder.AddAttribute(8, "y", "0px");
        __builder.AddAttribute(9, "viewBox", "0 0 512 512");
        __builder.AddAttribute(10, "style", "enable-background:new 0 0 512 512;");
        __builder.AddAttribute(11, "xml:space", "preserve");
        __builder.AddMarkupContent(12, "<path style=\"fill:#0089FF;\" d=\"M505.183,123.179c-9.087-9.087-23.824-9.089-32.912,0.002l-216.266,216.27L39.729,123.179\r\n\tc-9.087-9.087-23.824-9.089-32.912,0.002c-9.089,9.089-9.089,23.824,0,32.912L239.55,388.82c4.364,4.364,10.283,6.816,16.455,6.816\r\n\tc6.172,0,12.092-2.453,16.455-6.817l232.721-232.727C514.272,147.004,514.272,132.268,505.183,123.179z\"></path>");
        __builder.CloseElement();
    }
}
