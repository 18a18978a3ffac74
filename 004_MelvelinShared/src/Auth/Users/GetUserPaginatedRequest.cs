/*
 * Paged, sorted user listing; its Filter object is created with the request.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Users;

public class GetUserPaginatedRequest : PagedAndSortedRequestBase
{
    public GetUserPaginatedRequest() : base("api/auth/user/paginated", "api/auth/user")
    {
    }

    public UserFilter Filter { get; set; } = new();
}
