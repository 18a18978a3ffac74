/*
 * Fetches role data from the backend over the shared IHttpClientService: a paginated role list and
 * the current user's roles. Both are deserialized into GetRolePaginatedResponse. Requests are sent
 * unchanged, and failures from the client reach the caller.
 */
using Blazored.LocalStorage;
using Melvelin.Shared.Auth.Roles;
using Melvelin.Shared.Interfaces;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class RoleService : IRoleService
{
    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;

    /// <summary>
    /// Registers the shared ConsumerHandler on the client service at construction, before any
    /// request is sent.
    /// </summary>
    public RoleService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }

    #region Common Methods
    public async Task<RoleResponse> CreateAsync(CreateRoleRequest request)
    {
        throw new NotImplementedException();
    }

    public async Task<RoleResponse> DeleteAsync(DeleteRoleRequest request)
    {
        throw new NotImplementedException();
    }

    public async Task<RoleResponse> GetAsync(GetRoleByIdRequest request)
    {
        throw new NotImplementedException();
    }

    public async Task<GetRolePaginatedResponse> GetPaginatedAsync(GetRolePaginatedRequest request)
    {
        return await _httpClientService.SendAsync<GetRolePaginatedResponse>(request);
    }
    /// <summary>
    /// Shares its response type with GetPaginatedAsync and differs only in the request type sent.
    /// </summary>
    public async Task<GetRolePaginatedResponse> GetUserRolesAsync(GetCurrentUserRolesPaginatedRequest request)
    {
        return await _httpClientService.SendAsync<GetRolePaginatedResponse>(request);
    }

    public async Task<RoleResponse> UpdateAsync(UpdateRoleRequest request)
    {
        throw new NotImplementedException();
    }
    #endregion

}
