/*
 * Paged and sorted lock permission query; Filter is created with the request, so it is non-null by
 * default, and SearchTerms is optional.
 */
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes.LockInfoPermissions;

public class GetLockInfoPermissionPaginatedRequest : PagedAndSortedRequestBase
{
    public GetLockInfoPermissionPaginatedRequest() : base(
        route: "/api/lms/lock-info/lock-info-permission/paginated",
        productUniqueName: "lock-info"
    )
    {
    }

    public LockInfoPermissionFilter Filter { get; set; } = new();
    public string? SearchTerms { get; set; }
}
