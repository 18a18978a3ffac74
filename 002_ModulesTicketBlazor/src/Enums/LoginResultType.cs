/*
 * Lists login outcomes with implicit values zero through four, Success first.
 */
namespace Modules.Ticket.Blazor.Enums;

public enum LoginResultType
{
    Success,
    InvalidUserNameOrPassword,
    LockedOut,
    NotAllowed,
    RequiresTwoFactor
}
