namespace Modules.Ticket.Blazor.Models.Acounting;

/// <summary>
/// The sign-in form; Endpoint is the path the form is posted to.
/// </summary>
public class UserLoginInfo
{
    public string Username { get; set; }
    public string Password { get; set; }
    public string Endpoint { get; set; } = "api/auth/user/login";
}
