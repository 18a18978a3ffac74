/*
 * Case filter carrying one ticket id; Guid.Empty when left unset.
 */
namespace Modules.Ticket.Cases;

public class CaseFilter
{
    public Guid TicketId { get; set; }
}
