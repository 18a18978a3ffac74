/*
 * Sends profile and change-password requests through the injected IHttpClientService, returning
 * the typed result of SendAsync unchanged.
 */
using Melvelin.Shared.Auth.Users;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class ProfileService : IProfileService
{
    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;

    /// <summary>
    /// Registers the consumer handler on the client service during construction, so it is in place
    /// before either method sends.
    /// </summary>
    public ProfileService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }

    async public Task<ChangePasswordResponse> ChangePassword(ChangePasswordRequest request)
    {
        return await _httpClientService.SendAsync<ChangePasswordResponse>(request);
    }

    async public Task<ProfileResponse> GetProfile(ProfileRequest request)
    {
        return await _httpClientService.SendAsync<ProfileResponse>(request);
    }
}
