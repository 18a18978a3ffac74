/*
 * Both criteria are nullable; statuses are int ids.
 */
namespace Modules.Ticket.Blazor.Models;

public class TicketFilterEvent
{
    public string? Query { get; set; }
    public int[]? TicketStatuses { get; set; }
}
