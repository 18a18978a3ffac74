/*
 * Role data from the server; Users and Resources have no initializer, so they stay null when the
 * reply omits them.
 */
using Melvelin.Shared.Auth.Users;

namespace Melvelin.Shared.Auth.Roles;

public class RoleResponse
{
    public Guid Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public bool IsActive { get; set; }
    public int UsersCount { get; set; }
    public List<UserResponse> Users { get; set; }
    public List<string> Resources { get; set; }
}
