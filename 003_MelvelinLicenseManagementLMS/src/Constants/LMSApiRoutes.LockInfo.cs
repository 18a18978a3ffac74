/*
 * Defines lock-info routes for lookup, database-info assignment, customer lock assignment and
 * removal, export, and status changes, all under the lock-info base built from Prefix. Permission
 * routes sit one level deeper under that base.
 */
using System.Linq;

namespace Melvelin.LicenseManagement.LMS.Constants
{
    public partial class LMSApiRoutes
    {
        // LMSLockInfo
        public const string LMSLockInfoRequest = Prefix + "/lock-info";
        public const string GetLockInfoByIdRequest = $"{LMSLockInfoRequest}/get-by-id";
        public const string GetLockInfoPaginatedRequest = $"{LMSLockInfoRequest}/paginated";

        /// <summary>
        /// Resolves to "/api/lms/lock-info/assign-database-infoes", keeping the "infoes" spelling
        /// exactly as written.
        /// </summary>
        public const string AssignDatabaseInfoesToLockInfoRequest = $"{LMSLockInfoRequest}/assign-database-infoes";
        public const string AssignLockToCustomerRequest = $"{LMSLockInfoRequest}/assign-lock-to-customer";

        /// <summary>
        /// Export and its permission check are separate routes side by side under the same
        /// lock-info base.
        /// </summary>
        public const string ExportRequest = $"{LMSLockInfoRequest}/export";
        public const string EnsureExportPermissionRequest = $"{LMSLockInfoRequest}/ensure-export-permission";

        public const string RemoveLockFromCustomerRequest = $"{LMSLockInfoRequest}/remove-lock-from-customer";
        public const string ChangeLockInfoStatusRequest = $"{LMSLockInfoRequest}/change-lock-status";
        // LMSLockInfoPermission
        public const string LMSLockInfoPermissionRequest = $"{LMSLockInfoRequest}/lock-info-permission";
        /// <summary>
        /// Resolves to "/api/lms/lock-info/lock-info-permission/get-by-id".
        /// </summary>
        public const string GetLockInfoPermissionByIdRequest = $"{LMSLockInfoPermissionRequest}/get-by-id";
        public const string GetLockInfoPermissionPaginatedRequest = $"{LMSLockInfoPermissionRequest}/paginated";
    }
}
