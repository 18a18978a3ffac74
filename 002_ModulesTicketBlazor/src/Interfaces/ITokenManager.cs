/*
 * Declares an async token-expiry check and a renewal that reports success as a bool.
 */
namespace Modules.Ticket.Blazor.Interfaces;

public interface ITokenManager
{
    Task<bool> IsExpired();
    Task<bool> Renew();
}
