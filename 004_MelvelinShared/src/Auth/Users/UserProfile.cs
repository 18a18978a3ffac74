namespace Melvelin.Shared.Auth.Users;

/// <summary>
/// The id part of the signed-in user's profile.
/// </summary>
public class UserProfile
{
    public Guid Id { get; set; }
}
