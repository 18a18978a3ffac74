/*
 * Page of lock permission results, with Items and TotalCount.
 */
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.LockInfoes.LockInfoPermissions;

public class GetLockInfoPermissionPaginatedResponse : PagedResultDto<LockInfoPermissionBaseResponse>
{
}
