/*
 * User management client: each method passes its request object to the injected IHttpClientService
 * and returns the result typed as the method's response type. The constructor registers the
 * consumer handler on that client first, so it is in place before any call.
 */
using Melvelin.Shared.Auth.Users;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class UserService : IUserService
{
    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;

    public UserService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        // Uses the constructor parameter, since the private _consumerHandler field is never set.
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }

    public async Task<UserResponse> CreateAsync(CreateUserRequest request)
    {
        return await _httpClientService.SendAsync<UserResponse>(request);
    }

    public async Task<UpdateUserResponse> UpdateAsync(UpdateUserRequest request)
    {
        return await _httpClientService.SendAsync<UpdateUserResponse>(request);
    }

    public async Task<UserResponse> DeleteAsync(DeleteUserRequest request)
    {
        return await _httpClientService.SendAsync<UserResponse>(request);
    }

    public async Task<UserResponse> GetAsync(GetUserByIdRequest request)
    {
        return await _httpClientService.SendAsync<UserResponse>(request);
    }

    /// <summary>
    /// Converts a 1-based page into skip and take and writes both into the caller's request before
    /// sending: page 3 with pageSize 20 gives SkipCount 40 and MaxResultCount 20; page 1 gives 0,
    /// and a page below 1 gives a negative skip.
    /// </summary>
    public async Task<GetUserPaginatedResponse> GetPaginatedAsync(GetUserPaginatedRequest request, int pageSize, int page)
    {
        var skipCount = (page - 1) * pageSize;
        request.MaxResultCount = pageSize;
        request.SkipCount = skipCount;
        return await _httpClientService.SendAsync<GetUserPaginatedResponse>(request);
    }
}
