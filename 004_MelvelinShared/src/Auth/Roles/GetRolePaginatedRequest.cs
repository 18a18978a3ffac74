/*
 * Paged, sorted role listing; its Filter is created with the request, not left null.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Roles;

public class GetRolePaginatedRequest : PagedAndSortedRequestBase
{
    public GetRolePaginatedRequest() : base("api/auth/role/paginated", "api/auth/role")
    {
    }

    public RoleFilter Filter { get; set; } = new();
}
