/*
 * Lays out one form row 480px wide, with the label on the left, a dashed line filling the middle
 * and the caller's ChildContent in a fixed 288px column on the right.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public partial class FormField : ComponentBase
{
    [Parameter] public string Label { get; set; }

    [Parameter] public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex tw-w-[480px] tw-justify-between tw-items-center");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "tw-flex-none tw-pl-2 tw-text-[12px] tw-text-[#6C757D]");
        builder.AddContent(4, Label);
        builder.CloseElement();
        // The dashed span is static markup with w-100, so it stretches between the label and the
        // input column and keeps them aligned across rows.
        builder.AddMarkupContent(5, "\r\n\t<span class=\" tw-border-dashed tw-border-[#ced4da80] tw-border w-100\"></span>\r\n\t");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "tw-grow-0 tw-shrink-0 tw-basis-[288px] tw-ps-2");
        builder.AddContent(8, ChildContent);
        builder.CloseElement();
        builder.CloseElement();
    }
}
