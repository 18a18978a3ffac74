using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Users;

/// <summary>
/// Trades a stored token pair for a new one.
/// </summary>
public class RefreshRequest : RequestBase
{
    public RefreshRequest() : base("api/auth/user/refresh", "api/auth/user", HttpMethod.Post)
    {
    }

    public string AccessToken { get; set; }
    public string RefreshToken { get; set; }
}
