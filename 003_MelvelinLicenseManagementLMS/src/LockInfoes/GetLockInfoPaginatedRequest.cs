/*
 * Paged and sorted lock query. Filter starts as a new instance, so it is not null unless a caller
 * sets it so.
 */
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class GetLockInfoPaginatedRequest : PagedAndSortedRequestBase
{
    public GetLockInfoPaginatedRequest() : base("/api/lms/lock-info/paginated", "lock-info")
    {
    }

    public LockInfoFilter Filter { get; set; } = new();

    public string? SearchTerms { get; set; }
}
