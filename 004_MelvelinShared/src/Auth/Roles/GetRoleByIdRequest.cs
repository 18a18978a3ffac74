/*
 * Fetches one role with GET; declares no Id property itself.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Roles;

public class GetRoleByIdRequest : RequestBase
{
    public GetRoleByIdRequest() : base("api/auth/role/get-by-id", "api/auth/role", HttpMethod.Get)
    {
    }
}
