/*
 * Receives the grid's item sequence from its parent through a single parameter.
 */
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Shared.Components;

public partial class DataGridView<TableItem> : ComponentBase
{
    [Parameter] public IEnumerable<TableItem> DataTableSource { get; set; }
}
