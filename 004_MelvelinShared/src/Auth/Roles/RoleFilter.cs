namespace Melvelin.Shared.Auth.Roles;

/// <summary>
/// An empty UserId leaves the roles unfiltered.
/// </summary>
public class RoleFilter
{
    public Guid UserId { get; set; }
}
