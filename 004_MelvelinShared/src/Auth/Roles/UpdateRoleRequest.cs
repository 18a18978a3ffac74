/*
 * Role update request using HTTP PUT, with no fields declared.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Roles;

public class UpdateRoleRequest : RequestBase
{
    public UpdateRoleRequest() : base("api/auth/role", "api/auth/role", HttpMethod.Put)
    {
    }
}
