/*
 * Defines the customer API routes as compile-time string constants built from the shared Prefix,
 * with license history, device and agent-lock paths nested under the customer base route.
 */
namespace Melvelin.LicenseManagement.LMS.Constants
{
    public partial class LMSApiRoutes
    {
        // Customer
        public const string LMSCustomerRequest = Prefix + "/customer";
        /// <summary>
        /// Hangs directly off Prefix rather than the customer base, so it resolves to
        /// "/api/lms/enc-dec".
        /// </summary>
        public const string LMSEncryptDecryptRequest = Prefix + "/enc-dec";

        /// <summary>
        /// Constant interpolated strings compile only because every piece is itself a constant, so
        /// each route here is fixed at build time.
        /// </summary>
        public const string GetCustomerByIdRequest = $"{LMSCustomerRequest}/get-by-id";
        public const string GetCustomerLatestNoteRequest = $"{LMSCustomerRequest}/get-latest-note";
        public const string GetCustomerPaginatedRequest = $"{LMSCustomerRequest}/paginated";

        public const string IssueLicenseRequest = $"{LMSCustomerRequest}/issue-license";
        public const string DownloadLicenseRequest = $"{LMSCustomerRequest}/download-license";
        /// <summary>
        /// The mixed-case "send-to-Ticketting" segment is kept exactly as written.
        /// </summary>
        public const string SendToTickettingRequest = $"{LMSCustomerRequest}/send-to-Ticketting";
        public const string ChangeCustomerStatusRequest = $"{LMSCustomerRequest}/change-status";

        public const string CustomerDeviceRequest = $"{LMSCustomerRequest}/device";
        public const string CustomerAuthorizedAgentLockRequest = $"{LMSCustomerRequest}/authorized-agent-lock";
        // LMSLicenseHistory
        public const string LMSLicenseHistoryRequest = $"{LMSCustomerRequest}/license-history";
        /// <summary>
        /// Spells out the license-history segment instead of reusing LMSLicenseHistoryRequest; both
        /// resolve to "/api/lms/customer/license-history/get-by-id".
        /// </summary>
        public const string GetLicenseHistoryByIdRequest = $"{LMSCustomerRequest}/license-history/get-by-id";
        public const string GetLicenseHistoryPaginatedRequest = $"{LMSCustomerRequest}/license-history/paginated";
    }
}
