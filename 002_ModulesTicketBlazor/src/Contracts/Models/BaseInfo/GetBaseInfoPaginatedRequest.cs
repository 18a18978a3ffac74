/*
 * Paged, sorted base-info listing; Filter starts as a new object, so callers can set its fields
 * directly.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Blazor.Models.BaseInfo;

public class GetBaseInfoPaginatedRequest : PagedAndSortedRequestBase
{
    public GetBaseInfoPaginatedRequest() : base("/api/ticket/Base-Info/Paginated", "/api/ticket/Base-Info")
    {
    }

    public BaseInfoFilter Filter { get; set; } = new();
}
