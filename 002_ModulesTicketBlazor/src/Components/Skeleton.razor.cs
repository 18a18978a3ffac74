/*
 * Renders a placeholder block with an animated shine. It first emits its own style element
 * defining the skeleton class and keyframes, then a div sized by the Width, Height and
 * BorderRadius strings.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class Skeleton : ComponentBase
{
    [Parameter]
    public string StyleClass { get; set; }

    [Parameter]
    public string Width { get; set; }

    [Parameter]
    public string Height { get; set; }

    [Parameter]
    public string BorderRadius { get; set; }

    [Parameter]
    public string Style { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The pseudo-element starts shifted one full width to the left and slides to one width
        // right every 1.2 seconds, repeating. Overflow hidden on the host keeps the sweep inside
        // the block.
        builder.AddMarkupContent(0, "<style b-w4es25cxkt>\r\n.skeleton {\r\n    position: relative;\r\n    overflow: hidden;\r\n    background-color: #e2e8f0;\r\n}\r\n\r\n .skeleton::after {\r\n        background: linear-gradient(90deg, rgba(255, 255, 255, 0), rgba(255, 255, 255, 0.4), rgba(255, 255, 255, 0));\r\n        content: \"\";\r\n        animation: skeleton-animation 1.2s infinite;\r\n        height: 100%;\r\n        left: 0;\r\n        position: absolute;\r\n        right: 0;\r\n        top: 0;\r\n        transform: translate(-100%);\r\n        z-index: 1;\r\n }\r\n\r\n\r\n    @keyframes skeleton-animation {\r\n        0% {\r\n            transform: translate(-100%);\r\n        }\r\n    \r\n        100% {\r\n            transform: translate(100%);\r\n        }\r\n}\r\n\r\n</style>\r\n\r\n");
        builder.OpenElement(1, "div");
        // Values are inserted verbatim with no units added; for example, Height "1rem", Width
        // "50%" and no Style give ";height: 1rem;width: 50%;border-radius: ;".
        builder.AddAttribute(2, "style", Style + ";height: " + Height + ";width: " + Width + ";border-radius: " + BorderRadius + ";");
        builder.AddAttribute(3, "class", StyleClass + " skeleton");
        builder.AddAttribute(4, "b-w4es25cxkt");
        builder.CloseElement();
    }
}
