/*
 * Keeps the open or closed state of a dialog that plays a 300 ms close animation, and can switch
 * between normal and full-screen size. Setting Visibility to true marks the dialog open at once
 * and reports it through VisibilityChanged. Setting it to false first switches to the closing
 * class, and only after the delay does it clear the flag and report, unless the dialog was opened
 * again. MaximizeDialog and MinimizeDialog swap an inline style, and CloseDialog resets that style
 * before hiding.
 */
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components;

public partial class DynamicDialog
{

    [Parameter] public int Piority { get; set; } = 1;

    [Parameter] public string BodytStyleClass { get; set; } = "p-3";
    [Parameter] public bool ShowSplitter { get; set; } = true;
    [Parameter] public bool ShowClose { get; set; } = true;
    [Parameter] public EventCallback OnClosing { get; set; }

    [Parameter] public string Header { get; set; }

    [Parameter] public RenderFragment ChildContent { get; set; } = default!;
    [Parameter] public string StyleClass { get; set; }
    [Parameter] public bool Maximizable { get; set; }
    [Parameter] public RenderFragment HeaderActionRenderer { get; set; } = default!;
    [Parameter] public bool IsMaximize { get; set; }
    [Parameter] public string Style { get; set; }
    [Parameter] public RenderFragment FooterContent { get; set; } = default!;

    private string TransitionOption { get; set; } = "250ms ease-in-out";

    /// <summary>
    /// Stays true for the whole close animation, so the dialog stays rendered while it fades; only
    /// the delayed callback clears it.
    /// </summary>
    private bool _Visibility { get; set; } = false;
    [Parameter]

    public bool Visibility
    {
        get { return _Visibility; }
        set
        {
            // Re-assigning the same value does nothing, so a parent re-render does not restart the
            // animation; opening again while the close animation runs counts as a change.
            if (_Visibility != value || (value && DialogClass == "dialog-close"))
            {
                if (value)
                {
                    DialogClass = "dialog-open";
                }
                else
                {
                    DialogClass = "dialog-close";
                    // Runs on the component's dispatcher and is not awaited, so the setter returns
                    // at once. For example, closing at 0 ms and reopening at 100 ms sets
                    // DialogClass back to "dialog-open", so the check at 300 ms returns and the
                    // dialog stays.
                    InvokeAsync(async () =>
                    {
                        await Task.Delay(300);
                        // Opened again meanwhile: the dialog stays.
                        if (DialogClass != "dialog-close")
                            return;
                        _Visibility = false;
                        await VisibilityChanged.InvokeAsync(_Visibility);
                        StateHasChanged();
                    });
                    return;
                }
                _Visibility = value;
                // Not awaited, so the parent's handler may still be running when the render is
                // requested.
                VisibilityChanged.InvokeAsync(_Visibility);
                StateHasChanged();
            }
        }
    }
    private string MaximizeStyle { get; set; } = string.Empty;
    [Parameter] public EventCallback<bool> VisibilityChanged { get; set; }
    private string DialogClass { get; set; } = string.Empty;
    private void MaximizeDialog()
    {
        IsMaximize = true;
        // Drops the width and margin limits so the dialog fills the viewport.
        MaximizeStyle = "width: 100%;height: 100vh;margin: 0;max-width: unset;";
    }
    private void MinimizeDialog()
    {
        IsMaximize = false;
        MaximizeStyle = "";
    }
    private void CloseDialog()
    {
        IsMaximize = false;
        MaximizeStyle = "";
        Visibility = false;

    }
}
