/*
 * Holds the inline style, CSS class and caller content that the component renders.
 */
using Microsoft.AspNetCore.Components;
namespace Modules.Ticket.Blazor.Components;

public partial class DateTimeField
{
    [Parameter] public string Style { get; set; }
    [Parameter] public string StyleClass { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }
}
