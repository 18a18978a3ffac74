/*
 * One page of roles; Items starts as an empty list.
 */
namespace Melvelin.Shared.Auth.Roles;

public class GetRolePaginatedResponse
{
    public List<RoleResponse> Items { get; set; } = [];
}
