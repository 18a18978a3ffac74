/*
 * Client contract for customer licenses: create, update, delete, fetch one, and a paged list whose
 * paging settings travel in the request object.
 */
using Modules.Ticket.Blazor.Models.Licenses;

namespace Modules.Ticket.Blazor.Services;

public interface ICustomerLicenseService
{
    Task<CustomerLicenseResponse> CreateAsync(CreateCustomerLicenseRequest request);
    Task<CustomerLicenseResponse> UpdateAsync(UpdateCustomerLicenseRequest request);
    Task<CustomerLicenseResponse> DeleteAsync(DeleteCustomerLicenseRequest request);
    Task<CustomerLicenseResponse> GetAsync(GetCustomerLicenseRequest request);
    Task<CustomerLicenseListResponse> GetPaginatedAsync(GetCustomerLicensePaginatedRequest request);

}
