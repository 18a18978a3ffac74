namespace Melvelin.Shared.Auth.Users;

/// <summary>
/// Criteria of the user list; none are set by the callers yet.
/// </summary>
public class UserFilter
{
}
