namespace Melvelin.Shared.Auth.Users;

/// <summary>
/// A user account as the services return it.
/// </summary>
public class UserResponse
{
    public Guid Id { get; set; }
    public string UserName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string FullName { get; set; }
    public string Email { get; set; }
    public string Mobile { get; set; }
    public string NationalCode { get; set; }
    public bool IsActive { get; set; }
    public DateTime? EndValidDate { get; set; }
}
