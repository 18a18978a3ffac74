using Melvelin.Shared.Auth.Roles;

namespace Melvelin.Shared.Auth.Users;

/// <summary>
/// The signed-in user's own profile with the roles the user holds.
/// </summary>
public class ProfileResponse : ProfileEto
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string NationalCode { get; set; }
    public IEnumerable<RoleResponse> Roles { get; set; }
}
