using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components;

/// <summary>
/// Asks to confirm the action named by Title. Confirm raises OnConfirm and leaves closing to the
/// caller; cancel raises OnCancel and closes through VisibilityChanged.
/// </summary>
public partial class Confirmation
{
    [Parameter] public string Title { get; set; }

    [Parameter] public bool Visibility { get; set; }

    [Parameter] public EventCallback<bool> VisibilityChanged { get; set; }

    [Parameter] public EventCallback OnConfirm { get; set; }

    [Parameter] public EventCallback OnCancel { get; set; }

    private async Task Cancel()
    {
        await OnCancel.InvokeAsync();
        await VisibilityChanged.InvokeAsync(false);
    }
}
