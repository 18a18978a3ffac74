/*
 * Fetches one user with GET; declares no Id property itself.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Users;

public class GetUserByIdRequest : RequestBase
{
    public GetUserByIdRequest() : base("api/auth/user/get-by-id", "api/auth/user", HttpMethod.Get)
    {
    }
}
