using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components;

/// <summary>
/// The chosen items as chips under a label; the × of a chip takes its item out of Items.
/// </summary>
public partial class ChipsBox<T>
{
    [Parameter] public List<T> Items { get; set; } = new();

    [Parameter] public Func<T, string> GetDescription { get; set; }

    [Parameter] public string LabelText { get; set; }
}
