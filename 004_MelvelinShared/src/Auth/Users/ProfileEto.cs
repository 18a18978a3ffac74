namespace Melvelin.Shared.Auth.Users;

/// <summary>
/// The name part of a user's profile, as other services see it.
/// </summary>
public class ProfileEto
{
    public string UserName { get; set; }
    public string FullName { get; set; }
}
