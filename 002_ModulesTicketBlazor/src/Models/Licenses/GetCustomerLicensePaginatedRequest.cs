/*
 * POST descriptor for /api/ticket/CustomerLicenses/Paginated. Defaults are SkipCount 0, Sorting
 * "Id" and MaxResultCount 10, so the third page of ten needs SkipCount 20. Filter starts null and
 * must be assigned.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Licenses;

public class GetCustomerLicensePaginatedRequest : IRequest
{
    public string Route => "/api/ticket/CustomerLicenses/Paginated";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/CustomerLicenses";
    public HttpMethod HttpMethod => HttpMethod.Post;

    public CustomerLicenseFilter Filter { get; set; } = null!;

    public int SkipCount { get; set; }

    public string? Sorting { get; set; } = "Id";

    public int MaxResultCount { get; set; } = 10;
}
