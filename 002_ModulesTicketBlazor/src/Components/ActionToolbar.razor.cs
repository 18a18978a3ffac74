using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components;

/// <summary>
/// Header of a list page: its title, and the filter, refresh and create buttons.
/// </summary>
public partial class ActionToolbar
{
    [Parameter] public string Title { get; set; }

    [Parameter] public string CreateTitle { get; set; }

    /// <summary>
    /// While true the refresh button shows a spinner and cannot be pressed again.
    /// </summary>
    [Parameter] public bool Refreshing { get; set; }

    [Parameter] public bool ShowFilter { get; set; } = true;

    /// <summary>
    /// Passed by the ticket list; the toolbar shows the same buttons for every role.
    /// </summary>
    [Parameter] public bool IsCustomer { get; set; }

    [Parameter] public EventCallback OnFilter { get; set; }

    [Parameter] public EventCallback OnRefresh { get; set; }

    [Parameter] public EventCallback OnCreate { get; set; }
}
