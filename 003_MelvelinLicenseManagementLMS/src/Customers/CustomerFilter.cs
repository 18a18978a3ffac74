namespace Melvelin.LicenseManagement.LMS.Customers;

/// <summary>
/// Filter of the paginated request; no criterion is read yet.
/// </summary>
public class CustomerFilter
{
}
