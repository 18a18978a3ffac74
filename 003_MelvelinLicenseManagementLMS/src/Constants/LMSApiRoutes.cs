/*
 * Holds the private Prefix that every route constant in LMSApiRoutes starts with.
 */
namespace Melvelin.LicenseManagement.LMS.Constants
{
    public partial class LMSApiRoutes
    {
        private const string Prefix = "/api/lms";
    }
}
