using Melvelin.Shared.Models;

namespace Modules.Ticket.Cases;

/// <summary>
/// A page of the support users a ticket can be referred to.
/// </summary>
public class GetSupportListRequest : PagedAndSortedRequestBase
{
    public GetSupportListRequest() : base("/api/ticket/Cases/Support-List", "/api/ticket/Cases")
    {
    }
}
