using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Roles;

/// <summary>
/// The roles of the signed-in user.
/// </summary>
public class GetCurrentUserRolesPaginatedRequest : PagedAndSortedRequestBase
{
    public GetCurrentUserRolesPaginatedRequest() : base("api/auth/role/current-user", "api/auth/role")
    {
    }
}
