/*
 * Get-by-id reply; adds nothing to the shared enumeration shape.
 */
namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class GetEnumerationByIdResponse : EnumerationBaseResponse
{
}
