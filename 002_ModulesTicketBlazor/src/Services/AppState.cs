/*
 * Raises OnChange for every subscriber whenever any caller asks.
 */
namespace Modules.Ticket.Blazor.Services;

public static class AppState
{
    public static event Action? OnChange;

    public static void NotifyStateChanged() => OnChange?.Invoke();
}
