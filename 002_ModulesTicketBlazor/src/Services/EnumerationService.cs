/*
 * Forwards enumeration requests to the backend through the shared IHttpClientService, with each
 * method being a single awaited SendAsync typed to the expected response. Single-item calls
 * deserialize to EnumerationResponse, and the paginated query deserializes to
 * EnumerationListResponse. The service holds no data of its own beyond the client it wraps.
 */
using Modules.Ticket.Blazor.Models.Enumeration;
using Melvelin.Shared.Interfaces;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class EnumerationService : IEnumerationService
{
    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;

    /// <summary>
    /// Registers the shared ConsumerHandler with the client service at construction, ahead of any
    /// request.
    /// </summary>
    public EnumerationService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }

    #region Common Methods
    public async Task<EnumerationResponse> CreateAsync(CreateEnumerationRequest request)
    {
        return await _httpClientService.SendAsync<EnumerationResponse>(request);
    }

    public async Task<EnumerationResponse> DeleteAsync(DeleteEnumerationRequest request)
    {
        return await _httpClientService.SendAsync<EnumerationResponse>(request);
    }

    public async Task<EnumerationResponse> GetAsync(GetEnumerationRequest request)
    {
        return await _httpClientService.SendAsync<EnumerationResponse>(request);
    }

    /// <summary>
    /// Paging and filter values travel inside the request object, which is passed on unchanged.
    /// </summary>
    public async Task<EnumerationListResponse> GetPaginatedAsync(GetEnumerationPaginatedRequest request)
    {
        return await _httpClientService.SendAsync<EnumerationListResponse>(request);
    }

    public async Task<EnumerationResponse> UpdateAsync(UpdateEnumerationRequest request)
    {
        return await _httpClientService.SendAsync<EnumerationResponse>(request);
    }
    #endregion

}
