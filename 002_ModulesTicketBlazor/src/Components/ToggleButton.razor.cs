/*
 * Flips its bool on each click, re-renders, and passes the new value to the parent through
 * ValueChanged.
 */
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components;

public partial class ToggleButton
{
    [Parameter]
    public string Style { get; set; }
    [Parameter]
    public string LabelStyle { get; set; }
    [Parameter]
    public string Class { get; set; }
    [Parameter]
    public string LabelClass { get; set; }
    [Parameter]
    public string type { get; set; }
    [Parameter]
    public bool Value { get; set; } = false;
    [Parameter]
    public EventCallback<bool> ValueChanged { get; set; }

    void OnToggleChanged()
    {
        Value = !Value;
        // Re-renders with the flipped value before the parent is notified, and the callback is not
        // awaited.
        StateHasChanged();
        ValueChanged.InvokeAsync(Value);
    }
}
