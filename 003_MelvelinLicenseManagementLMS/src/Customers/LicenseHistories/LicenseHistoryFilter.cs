namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

/// <summary>
/// Filter of the paginated request; no criterion is read yet.
/// </summary>
public class LicenseHistoryFilter
{
}
