/*
 * Page of license history entries, with ABP's TotalCount and Items.
 */
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class GetLicenseHistoryPaginatedResponse : PagedResultDto<LicenseHistoryBaseResponse>
{
    public GetLicenseHistoryPaginatedResponse()
    {
    }
}
