/*
 * Defines the enumeration base route plus its get-by-id and paginated lookups under
 * "/api/lms/enumeration".
 */
namespace Melvelin.LicenseManagement.LMS.Constants
{
    public partial class LMSApiRoutes
    {
        // LMSEnumeration
        public const string LMSEnumerationRequest = Prefix + "/enumeration";
        public const string GetEnumerationByIdRequest = $"{LMSEnumerationRequest}/get-by-id";
        public const string GetEnumerationPaginatedRequest = $"{LMSEnumerationRequest}/paginated";
    }
}
