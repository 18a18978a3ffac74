/*
 * Get-by-id reply; adds nothing to the shared permission shape.
 */
namespace Melvelin.LicenseManagement.LMS.LockInfoes.LockInfoPermissions;

public class GetLockInfoPermissionByIdResponse : LockInfoPermissionBaseResponse
{
}
