using Melvelin.Shared.Models;

namespace Modules.Ticket.Tickets;

/// <summary>
/// A page of the tickets referred to the signed-in user.
/// </summary>
public class GetReferrTicketPaginatedRequest : PagedAndSortedRequestBase
{
    public GetReferrTicketPaginatedRequest() : base("/api/ticket/Ticketing/Referr-Paginated", "/api/ticket/Ticketing")
    {
    }

    public TicketFilter Filter { get; set; } = new();
}
