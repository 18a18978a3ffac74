namespace Modules.Ticket.Tickets;

/// <summary>
/// Criteria of the ticket lists; null leaves a criterion unset.
/// </summary>
public class TicketFilter
{
    public string Title { get; set; }
    public List<TicketStatuses> statuses { get; set; }
}
