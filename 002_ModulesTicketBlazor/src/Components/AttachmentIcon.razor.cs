/*
 * Renders one inline SVG icon from fixed markup. The parent controls only its rendered width and
 * CSS class, and the drawing itself never changes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class AttachmentIcon : ComponentBase
{
    [Parameter] public string StyleClass { get; set; }
    /// <summary>
    /// Default width; the 24-unit square viewBox is scaled to it, so 20 draws each viewBox unit at
    /// 20/24 of a pixel. No height is set here.
    /// </summary>
    [Parameter] public int Width { get; set; } = 20;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "\r\n<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n\r\n");
        builder.OpenElement(1, "svg");
        builder.AddAttribute(2, "width", Width);
        builder.AddAttribute(3, "class", StyleClass);
        builder.AddAttribute(4, "viewBox", "0 0 24 24");
        builder.AddAttribute(5, "fill", "none");
        builder.AddAttribute(6, "xmlns", "http://www.w3.org/2000/svg");
        builder.AddMarkupContent(7, "<path d=\"M19.463 5.576c-.688-.75-1.929-.796-2.756.031l-8.1 8.1c-.21.21-.21.476 0 .686.21.21.476.21.686 0l6.7-6.7a1 1 0 0 1 1.414 1.414l-6.7 6.7a2.45 2.45 0 0 1-3.514 0 2.450 2.450 0 0 1 0-3.514l8.1-8.1c1.567-1.568 4.115-1.619 5.630.015 1.552 1.569 1.597 4.104-.03 5.613l-9.486 9.486c-2.190 2.190-5.624 2.190-7.814 0-2.190-2.190-2.190-5.624 0-7.814l8.1-8.1a1 1 0 0 1 1.414 1.414l-8.1 8.1c-1.410 1.410-1.410 3.576 0 4.986 1.410 1.410 3.576 1.410 4.986 0l9.500-9.500.031-.03c.75-.687.796-1.929-.031-2.756l-.03-.031z\" fill=\"#0D0D0D\"></path>");
        builder.CloseElement();
    }
}
