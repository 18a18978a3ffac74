/*
 * Wraps ChildContent in a white rounded card div, putting StyleClass before its fixed utility
 * classes and passing Style through as inline style.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Shared.Components;

public class Card : ComponentBase
{

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        // A null StyleClass leaves only a leading space before the fixed classes.
        __builder.AddAttribute(1, "class", this.StyleClass + " w-full border-round-lg p-3 shadow-2 bg-white");
        __builder.AddAttribute(2, "style", this.Style);
        __builder.AddContent(3, this.ChildContent);
        __builder.CloseElement();
    }

    [Parameter]
    public RenderFragment ChildContent { get; set; }

    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public string? StyleClass { get; set; }
}
