/*
 * Client contract for customer records, addressable either through the customer request or through
 * the linked user id, plus a paged list.
 */
using Modules.Ticket.Blazor.Models.Customer;

namespace Modules.Ticket.Blazor.Services;

public interface ICustomerService
{
    Task<CustomerResponse> CreateAsync(CreateCustomerRequest request);
    Task<CustomerResponse> UpdateAsync(UpdateCustomerRequest request);
    /// <summary>
    /// The user-id variants return their own response types instead of CustomerResponse.
    /// </summary>
    Task<UpdateCustomerByUserIdResponse> UpdateByUserIdAsync(UpdateCustomerByUserIdRequest request);
    Task<CustomerResponse> DeleteAsync(DeleteCustomerRequest request);
    Task<CustomerResponse> GetAsync(GetCustomerRequest request);
    Task<GetCustomerByUserIdResponse> GetByUserIdAsync(GetCustomerByUserIdRequest request);
    Task<CustomerListResponse> GetPaginatedAsync(GetCustomerPaginatedRequest request);
}
