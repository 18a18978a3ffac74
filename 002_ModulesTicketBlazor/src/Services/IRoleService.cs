/*
 * Client contract for roles: create, update, delete, fetch by id, and two paged listings, a
 * general one and one for the current user's roles.
 */
using Melvelin.Shared.Auth.Roles;

namespace Modules.Ticket.Blazor.Services;

public interface IRoleService
{
    Task<RoleResponse> CreateAsync(CreateRoleRequest request);
    Task<RoleResponse> UpdateAsync(UpdateRoleRequest request);
    Task<RoleResponse> DeleteAsync(DeleteRoleRequest request);
    Task<GetRolePaginatedResponse> GetUserRolesAsync(GetCurrentUserRolesPaginatedRequest request);
    Task<RoleResponse> GetAsync(GetRoleByIdRequest request);
    Task<GetRolePaginatedResponse> GetPaginatedAsync(GetRolePaginatedRequest request);
}
