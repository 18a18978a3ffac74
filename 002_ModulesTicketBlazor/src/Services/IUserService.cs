/*
 * Client contract for user accounts; update returns its own response type and the paged listing
 * takes page size and number as separate arguments.
 */
using Melvelin.Shared.Auth.Users;

namespace Modules.Ticket.Blazor.Services;

public interface IUserService
{
    Task<UserResponse> CreateAsync(CreateUserRequest request);
    Task<UpdateUserResponse> UpdateAsync(UpdateUserRequest request);
    Task<UserResponse> DeleteAsync(DeleteUserRequest request);
    Task<UserResponse> GetAsync(GetUserByIdRequest request);
    Task<GetUserPaginatedResponse> GetPaginatedAsync(GetUserPaginatedRequest request, int pageSize, int page);
}
