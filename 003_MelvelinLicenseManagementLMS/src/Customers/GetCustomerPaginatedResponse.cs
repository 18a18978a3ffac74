/*
 * Page of CustomerBaseResponse items, with ABP's TotalCount.
 */
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class GetCustomerPaginatedResponse : PagedResultDto<CustomerBaseResponse>
{
    public GetCustomerPaginatedResponse()
    {
    }


}
