/*
 * User creation request with account details, a password and its confirmation, and role ids; it
 * has no annotations, so nothing here checks that the two passwords match.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Users;

public class CreateUserRequest : RequestBase
{
    public CreateUserRequest() : base("api/auth/user", "api/auth/user", HttpMethod.Post)
    {
    }

    public string UserName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string NationalCode { get; set; }
    public string Password { get; set; }
    public string ConfirmPassword { get; set; }
    public bool IsActive { get; set; }
    public Guid[] UserRoles { get; set; }
}
