/*
 * Single license-history result that adds nothing to LicenseHistoryBaseResponse.
 */
namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class GetLicenseHistoryByIdResponse : LicenseHistoryBaseResponse
{
    public GetLicenseHistoryByIdResponse()
    {
    }


}
