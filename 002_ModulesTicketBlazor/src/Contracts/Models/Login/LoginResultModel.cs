namespace Modules.Ticket.Blazor.Models.Login;

/// <summary>
/// The sign-in reply as the login page takes it; it reads nothing from it.
/// </summary>
public class LoginResultModel
{
}
