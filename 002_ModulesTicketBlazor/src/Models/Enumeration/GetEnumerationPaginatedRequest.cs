/*
 * POST descriptor for /api/ticket/enumerations/Paginated, tagged "/enumerations". Paging defaults
 * are SkipCount 0, Sorting "Id" and MaxResultCount 10, so page three of ten needs SkipCount 20.
 * Filter starts null.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Enumeration;

public class GetEnumerationPaginatedRequest : IRequest
{
    public string Route => "/api/ticket/enumerations/Paginated";
    public string QueryParamsRoute => "";
    public string TagName => "/enumerations";
    public HttpMethod HttpMethod => HttpMethod.Post;

    public EnumerationFilter Filter { get; set; } = null!;

    public int SkipCount { get; set; }

    public string? Sorting { get; set; } = "Id";

    public int MaxResultCount { get; set; } = 10;
}
