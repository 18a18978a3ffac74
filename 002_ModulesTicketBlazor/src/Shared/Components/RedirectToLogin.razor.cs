/*
 * Sends the user to the /Login route as soon as it initializes, adding a history entry without a
 * full page reload.
 */
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Shared.Components;

public class RedirectToLogin : ComponentBase
{
    [Inject]
    private NavigationManager Navigation { get; set; } = null!;
    protected override void OnInitialized()
    {
        Navigation.NavigateTo("/Login", forceLoad: false, replace: false);
    }
}
