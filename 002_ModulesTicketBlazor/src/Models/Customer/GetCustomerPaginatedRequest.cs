/*
 * POST descriptor for the paginated customer list. Defaults are SkipCount 0, Sorting "Id" and
 * MaxResultCount 10, so the second page of ten needs SkipCount 10. Filter starts null and must be
 * set.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Customer;

public class GetCustomerPaginatedRequest : IRequest
{
    public string Route => "/api/ticket/Customers/Paginated";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/Customers";
    public HttpMethod HttpMethod => HttpMethod.Post;

    public CustomerFilter Filter { get; set; } = null!;

    public int SkipCount { get; set; }

    public string? Sorting { get; set; } = "Id";

    public int MaxResultCount { get; set; } = 10;
}
