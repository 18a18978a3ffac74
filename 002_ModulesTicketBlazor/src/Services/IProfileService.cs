/*
 * Client contract for reading a user profile and changing the password.
 */
using Melvelin.Shared.Auth.Users;

namespace Modules.Ticket.Blazor.Services;

public interface IProfileService
{
    Task<ProfileResponse> GetProfile(ProfileRequest request);
    Task<ChangePasswordResponse> ChangePassword(ChangePasswordRequest request);
}
