/*
 * Page of enumeration results, with Items and TotalCount from PagedResultDto.
 */
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class GetEnumerationPaginatedResponse : PagedResultDto<EnumerationBaseResponse>
{
}
