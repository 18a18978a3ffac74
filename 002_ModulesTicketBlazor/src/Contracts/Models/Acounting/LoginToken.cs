namespace Modules.Ticket.Blazor.Models.Acounting;

/// <summary>
/// The token pair a sign-in or refresh returns.
/// </summary>
public class LoginToken
{
    public string AccessToken { get; set; }
    public string RefreshToken { get; set; }
    public DateTime RefrehTokenExpiration { get; set; }
}
