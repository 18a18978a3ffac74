/*
 * Defines database-info routes from Prefix and nests the permission routes one level below the
 * database-info base.
 */
namespace Melvelin.LicenseManagement.LMS.Constants
{
    public partial class LMSApiRoutes
    {
        // LMSDatabaseInfo
        public const string LMSDatabaseInfoRequest = Prefix + "/database-info";
        public const string DuplicateDatabaseInfoRequest = $"{LMSDatabaseInfoRequest}/duplicate";
        public const string GetDatabaseInfoByIdRequest = $"{LMSDatabaseInfoRequest}/get-by-id";
        public const string GetDatabaseInfoPaginatedRequest = $"{LMSDatabaseInfoRequest}/paginated";
        // LMSDatabaseInfoPermission
        public const string LMSDatabaseInfoPermissionRequest = $"{LMSDatabaseInfoRequest}/database-info-permission";
        /// <summary>
        /// Two levels deep, this resolves to
        /// "/api/lms/database-info/database-info-permission/get-by-id", so changing either base
        /// segment moves every permission route.
        /// </summary>
        public const string GetDatabaseInfoPermissionByIdRequest = $"{LMSDatabaseInfoPermissionRequest}/get-by-id";
        public const string GetDatabaseInfoPermissionPaginatedRequest = $"{LMSDatabaseInfoPermissionRequest}/paginated";
    }
}
