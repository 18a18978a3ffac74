/*
 * Paged, sorted ticket listing; Filter is created up front, so it is not null.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Tickets;

public class GetTicketPaginatedRequest : PagedAndSortedRequestBase
{
    public GetTicketPaginatedRequest() : base("/api/ticket/Ticketing/Paginated", "/api/ticket/Ticketing")
    {
    }

    public TicketFilter Filter { get; set; } = new();
}
