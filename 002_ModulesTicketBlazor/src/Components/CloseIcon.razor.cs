/*
 * Renders an SVG icon on a 14 by 14 viewBox whose size, inline style and CSS class come from
 * parameters, so callers can size and place it without editing the path. The svg element and its
 * attributes are built frame by frame, and the single path is added as raw markup carrying its own
 * fill of #64748B.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class CloseIcon : ComponentBase
{
    /// <summary>
    /// When this is null, Blazor leaves the style attribute off the svg element instead of writing
    /// an empty one.
    /// </summary>
    [Parameter] public string? Style { get; set; }

    /// <summary>
    /// When this is null, the class attribute is left off the svg element.
    /// </summary>
    [Parameter] public string? StyleClass { get; set; }

    /// <summary>
    /// Width and Height both default to 14, matching the viewBox, so the default draws one pixel
    /// per unit. With Width 28 and Height 14, the default aspect-ratio handling fits the smaller
    /// ratio, keeping the scale at 1 and centring the drawing horizontally.
    /// </summary>
    [Parameter] public int Width { get; set; } = 14;

    [Parameter] public int Height { get; set; } = 14;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "svg");
        __builder.AddAttribute(1, "xmlns:xlink", "http://www.w3.org/1999/xlink");
        __builder.AddAttribute(2, "width", Width);
        __builder.AddAttribute(3, "height", Height);
        __builder.AddAttribute(4, "style", Style);
        __builder.AddAttribute(5, "class", StyleClass);
        __builder.AddAttribute(6, "viewBox", "0 0 14 14");
        __builder.AddAttribute(7, "fill", "none");
        __builder.AddAttribute(8, "xmlns", "http://www.w3.org/2000/svg");
        // aria-hidden keeps screen readers from announcing the icon.
        __builder.AddAttribute(9, "aria-hidden", "true");
        __builder.AddMarkupContent(10, "<path d=\"M8.01186 7.00933L12.27 2.75116C12.341 2.68501 12.398 2.60524 12.4375 2.51661C12.4769 2.42798 12.4982 2.3323 12.4999 2.23529C12.5016 2.13827 12.4838 2.0419 12.4474 1.95194C12.4111 1.86197 12.357 1.78024 12.2884 1.71163C12.2198 1.64302 12.138 1.58893 12.0481 1.55259C11.9581 1.51625 11.8617 1.4984 11.7647 1.50011C11.6677 1.50182 11.572 1.52306 11.4834 1.56255C11.3948 1.60204 11.315 1.65898 11.2488 1.72997L6.99067 5.98814L2.7325 1.72997C2.59553 1.60234 2.41437 1.53286 2.22718 1.53616C2.03999 1.53946 1.8614 1.61529 1.72901 1.74767C1.59663 1.88006 1.5208 2.05865 1.5175 2.24584C1.5142 2.43303 1.58368 2.61419 1.71131 2.75116L5.96948 7.00933L1.71131 11.2675C1.576 11.403 1.5 11.5866 1.5 11.7781C1.5 11.9696 1.576 12.1532 1.71131 12.2887C1.84679 12.424 2.03043 12.5 2.2219 12.5C2.41338 12.5 2.59702 12.424 2.7325 12.2887L6.99067 8.03052L11.2488 12.2887C11.3843 12.424 11.568 12.5 11.7594 12.5C11.9509 12.5 12.1346 12.424 12.27 12.2887C12.4053 12.1532 12.4813 11.9696 12.4813 11.7781C12.4813 11.5866 12.4053 11.403 12.27 11.2675L8.01186 7.00933Z\" fill=\"#64748B\"></path>");
        __builder.CloseElement();
    }
}
