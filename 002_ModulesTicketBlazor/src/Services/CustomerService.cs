/*
 * Passes customer requests to the backend through the shared IHttpClientService and returns the
 * typed response from SendAsync. Besides the usual create, read, update, delete and paginated
 * calls, two methods address a customer through a user id and have their own response types. No
 * state is kept beyond the client, and no method catches, so send failures reach the caller.
 */
using Modules.Ticket.Blazor.Models.Customer;
using Melvelin.Shared.Interfaces;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class CustomerService : ICustomerService
{
    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;

    /// <summary>
    /// Registers the shared ConsumerHandler on the client service before any request can be sent.
    /// </summary>
    public CustomerService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }

    #region Common Methods
    public async Task<CustomerResponse> CreateAsync(CreateCustomerRequest request)
    {
        return await _httpClientService.SendAsync<CustomerResponse>(request);
    }

    public async Task<CustomerResponse> DeleteAsync(DeleteCustomerRequest request)
    {
        return await _httpClientService.SendAsync<CustomerResponse>(request);
    }

    public async Task<CustomerResponse> GetAsync(GetCustomerRequest request)
    {
        return await _httpClientService.SendAsync<CustomerResponse>(request);
    }

    /// <summary>
    /// Returns GetCustomerByUserIdResponse rather than CustomerResponse, so callers of the two
    /// lookups handle different result shapes.
    /// </summary>
    public async Task<GetCustomerByUserIdResponse> GetByUserIdAsync(GetCustomerByUserIdRequest request)
    {
        return await _httpClientService.SendAsync<GetCustomerByUserIdResponse>(request);
    }

    public async Task<CustomerListResponse> GetPaginatedAsync(GetCustomerPaginatedRequest request)
    {
        return await _httpClientService.SendAsync<CustomerListResponse>(request);
    }

    public async Task<CustomerResponse> UpdateAsync(UpdateCustomerRequest request)
    {
        return await _httpClientService.SendAsync<CustomerResponse>(request);
    }

    /// <summary>
    /// Likewise returns its own UpdateCustomerByUserIdResponse type instead of CustomerResponse.
    /// </summary>
    public async Task<UpdateCustomerByUserIdResponse> UpdateByUserIdAsync(UpdateCustomerByUserIdRequest request)
    {
        return await _httpClientService.SendAsync<UpdateCustomerByUserIdResponse>(request);
    }
    #endregion

}
