/*
 * Renders an SVG icon on a 24 by 24 viewBox whose width and class come from parameters. The path
 * is fixed markup with no fill attribute of its own, so its fill comes from CSS or the SVG
 * default.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class ExclamationIcon : ComponentBase
{
    [Parameter] public string? StyleClass { get; set; }

    /// <summary>
    /// Defaults to 28, drawing the 24-unit viewBox at 28/24, about 1.17 pixels per unit; no height
    /// attribute is written.
    /// </summary>
    [Parameter] public int Width { get; set; } = 28;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Emitted before the svg element as a sibling, not inside it.
        __builder.AddMarkupContent(0, "\r\n<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n\r\n");
        __builder.OpenElement(1, "svg");
        __builder.AddAttribute(2, "width", Width);
        __builder.AddAttribute(3, "class", StyleClass);
        __builder.AddAttribute(4, "viewBox", "0 0 24 24");
        __builder.AddAttribute(5, "xmlns", "http://www.w3.org/2000/svg");
        __builder.AddMarkupContent(6, "<path d=\"M13,13.5 C13,13.7761424 12.7761424,14 12.5,14 C12.2238576,14 12,13.7761424 12,13.5 L12,9.5 C12,9.22385763 12.2238576,9 12.5,9 C12.7761424,9 13,9.22385763 13,9.5 L13,13.5 Z M12,16 L13,16 L13,17 L12,17 L12,16 Z M12.058106,3.26605614 C12.2459104,2.91131462 12.7540896,2.91131462 12.941894,3.26605614 L21.941894,20.2660561 C22.1181882,20.5990564 21.8767875,21 21.5,21 L3.5,21 C3.12321253,21 2.88181181,20.5990564 3.05810604,20.2660561 L12.058106,3.26605614 Z M4.33045247,20 L20.6695475,20 L12.5,4.56863245 L4.33045247,20 Z\"></path>");
        __builder.CloseElement();
    }
}
