namespace Melvelin.LicenseManagement.LMS.LockInfoes.LockInfoPermissions;

/// <summary>
/// Filter of the paginated request; no criterion is read yet.
/// </summary>
public class LockInfoPermissionFilter
{
}
