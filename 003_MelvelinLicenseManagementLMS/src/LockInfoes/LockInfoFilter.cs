namespace Melvelin.LicenseManagement.LMS.LockInfoes;

/// <summary>
/// Filter of the paginated request; no criterion is read yet.
/// </summary>
public class LockInfoFilter
{
}
