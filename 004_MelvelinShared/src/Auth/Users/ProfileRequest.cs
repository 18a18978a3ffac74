using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Users;

/// <summary>
/// Asks for the signed-in user's own profile.
/// </summary>
public class ProfileRequest : RequestBase
{
    public ProfileRequest() : base("api/auth/user/profile", "api/auth/user", HttpMethod.Get)
    {
    }
}
