namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions;

/// <summary>
/// Filter of the paginated request; no criterion is read yet.
/// </summary>
public class DatabaseInfoPermissionFilter
{
}
