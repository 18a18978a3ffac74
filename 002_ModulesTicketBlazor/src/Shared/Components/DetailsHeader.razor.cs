/*
 * Receives a block of child markup from its parent through ChildContent.
 */
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Shared.Components;

public partial class DetailsHeader : ComponentBase
{
    [Parameter] public RenderFragment ChildContent { get; set; }
}
