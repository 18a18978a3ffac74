/*
 * Paged and sorted query for database permission rows, with a free-text search string and a filter
 * object. The response is ABP's PagedResultDto of permission read models.
 */
using Melvelin.Shared.Models;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions
{

    public class GetDatabaseInfoPermissionPaginatedRequest : PagedAndSortedRequestBase
    {
        public GetDatabaseInfoPermissionPaginatedRequest() : base("/api/lms/database-info/database-info-permission/paginated", "database-info") { }

        public string SearchTerms { get; set; }

        /// <summary>
        /// Created empty so callers can set filter fields without a null check.
        /// </summary>
        public DatabaseInfoPermissionFilter Filter { get; set; } = new();

    }

    public class GetDatabaseInfoPermissionPaginatedResponse : PagedResultDto<DatabaseInfoPermissionBaseResponse>
    {
        public GetDatabaseInfoPermissionPaginatedResponse() { }
    }
}
