/*
 * Shows a toast whose CSS class comes from its severity, and which fades out by itself Life
 * milliseconds after it is shown. Each time Visibility is set to true, a numbered timer starts.
 * When that timer ends it switches to the closing class, waits 300 ms more, then hides the toast
 * and reports through VisibilityChanged, unless a newer timer has started meanwhile. Close hides
 * the toast at once and reports the same way.
 */
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components;

public partial class FadingToast
{
    private string severity = string.Empty;

    private string severityStyleClass = string.Empty;
    [Parameter] public string Style { get; set; }
    [Parameter] public string StyleClass { get; set; }
    [Parameter] public string Title { get; set; }
    [Parameter] public string Severity
    {
        get => severity;
        set
        {
            severity = value;
            // The match is case-sensitive: "warning" gives "toast-warning", but "Warning", an
            // empty string or null falls through to "toast-success".
            SeverityStyleClass = value switch
            {
                "info" => "toast-info",
                "success" => "toast-success",
                "warning" => "toast-warning",
                "error" => "toast-error",
                "secondary" => "toast-secondary",
                _ => "toast-success",
            };
            StateHasChanged();
        }
    }

    public string SeverityStyleClass
    {
        get => severityStyleClass;
        private set
        {
            severityStyleClass = value;
            StateHasChanged();
        }
    }

    [Parameter] public string Summery { get; set; }
    [Parameter] public EventCallback<bool> VisibilityChanged { get; set; }
    [Parameter] public bool Closable { get; set; } = true;

    /// <summary>
    /// Time in milliseconds before the fade starts. With the default of 3000, the toast disappears
    /// about 3300 ms after it is shown.
    /// </summary>
    [Parameter] public int Life { get; set; } = 3000;

    private string FadeOutClass { get; set; } = string.Empty;

    private bool _Visibility = false;
    [Parameter]
    public bool Visibility
    {
        get => _Visibility;
        set
        {
            // Every assignment, including false, resets the fade class to the open state.
            FadeOutClass = "toast-open";
            _Visibility = value;
            if (_Visibility)
            {
                // Each time the toast is shown a new timer starts; earlier timers stop without
                // hiding it.
                InvokeAsync(() => StartFadeOutTimer());
            }
        }
    }

    private void Close()
    {
        Visibility = false;
        VisibilityChanged.InvokeAsync(Visibility);
    }

    /// <summary>
    /// Counts the timers started so far; only the most recent one may fade or hide the toast.
    /// </summary>
    private int _fadeOutTimer;

    private async Task StartFadeOutTimer()
    {
        // For example, showing at 0 ms takes number 1 and showing again at 1000 ms takes number 2.
        // At 3000 ms timer 1 sees 2 and returns, and timer 2 fades the toast at 4000 ms and hides
        // it at 4300 ms.
        var timer = ++_fadeOutTimer;
        await Task.Delay(Life);
        if (timer != _fadeOutTimer)
            return;
        FadeOutClass = "toast-close";
        StateHasChanged();
        await Task.Delay(300);
        if (timer != _fadeOutTimer)
            return;
        Visibility = false;
        await VisibilityChanged.InvokeAsync(Visibility);
    }
}
