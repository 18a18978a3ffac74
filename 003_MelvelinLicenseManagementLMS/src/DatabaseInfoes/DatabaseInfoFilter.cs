namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes;

/// <summary>
/// Filter of the paginated request; no criterion is read yet.
/// </summary>
public class DatabaseInfoFilter
{
}
