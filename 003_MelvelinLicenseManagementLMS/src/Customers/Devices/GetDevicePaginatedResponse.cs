/*
 * Page of device rows, with ABP's TotalCount and Items.
 */
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Customers.Devices;

public class GetDevicePaginatedResponse : PagedResultDto<DeviceBaseResponse>
{
    public GetDevicePaginatedResponse()
    {
    }
}
