/*
 * Role deletion request using HTTP DELETE, with no fields declared.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Roles;

public class DeleteRoleRequest : RequestBase
{
    public DeleteRoleRequest() : base("api/auth/role", "api/auth/role", HttpMethod.Delete)
    {
    }
}
