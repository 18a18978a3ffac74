/*
 * Role creation request using HTTP POST, with no fields declared.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Roles;

public class CreateRoleRequest : RequestBase
{
    public CreateRoleRequest() : base("api/auth/role", "api/auth/role", HttpMethod.Post)
    {
    }
}
