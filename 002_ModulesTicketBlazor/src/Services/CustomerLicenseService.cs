/*
 * Sends customer license create, read, update, delete and paginated list requests through the
 * shared IHttpClientService, returning the response type each call names for SendAsync. The
 * single-record operations all come back as CustomerLicenseResponse, while the paginated query
 * yields CustomerLicenseListResponse. Nothing is cached or validated here, and exceptions from the
 * client pass straight to the caller.
 */
using Modules.Ticket.Blazor.Models.Licenses;
using Melvelin.Shared.Interfaces;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class CustomerLicenseService : ICustomerLicenseService
{
    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;

    /// <summary>
    /// Registers the shared ConsumerHandler with the client service up front, so the handler is in
    /// place before the first request.
    /// </summary>
    public CustomerLicenseService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }

    #region Common Methods
    public async Task<CustomerLicenseResponse> CreateAsync(CreateCustomerLicenseRequest request)
    {
        return await _httpClientService.SendAsync<CustomerLicenseResponse>(request);
    }

    public async Task<CustomerLicenseResponse> DeleteAsync(DeleteCustomerLicenseRequest request)
    {
        return await _httpClientService.SendAsync<CustomerLicenseResponse>(request);
    }

    public async Task<CustomerLicenseResponse> GetAsync(GetCustomerLicenseRequest request)
    {
        return await _httpClientService.SendAsync<CustomerLicenseResponse>(request);
    }

    public async Task<CustomerLicenseListResponse> GetPaginatedAsync(GetCustomerLicensePaginatedRequest request)
    {
        return await _httpClientService.SendAsync<CustomerLicenseListResponse>(request);
    }

    public async Task<CustomerLicenseResponse> UpdateAsync(UpdateCustomerLicenseRequest request)
    {
        return await _httpClientService.SendAsync<CustomerLicenseResponse>(request);
    }
    #endregion

}
