/*
 * Paged, sorted case listing; Filter is created up front and carries the ticket id.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Cases;

public class GetCaseListPaginatedRequest : PagedAndSortedRequestBase
{
    public GetCaseListPaginatedRequest() : base("/api/ticket/Cases/Paginated", "/api/ticket/Cases")
    {
    }

    public CaseFilter Filter { get; set; } = new();
}
