namespace Melvelin.LicenseManagement.LMS.Enumerations;

/// <summary>
/// Filter of the paginated request; no criterion is read yet.
/// </summary>
public class EnumerationFilter
{
}
