/*
 * Paged and sorted query for database records, with a search string and filter, answered by a page
 * of DatabaseInfoBaseResponse.
 */
using Melvelin.Shared.Models;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{

    public class GetDatabaseInfoPaginatedRequest : PagedAndSortedRequestBase
    {
        public GetDatabaseInfoPaginatedRequest() : base("/api/lms/database-info/paginated", "database-info") { }

        public string SearchTerms { get; set; }

        /// <summary>
        /// Created empty so filter fields can be set directly.
        /// </summary>
        public DatabaseInfoFilter Filter { get; set; } = new();

    }

    public class GetDatabaseInfoPaginatedResponse : PagedResultDto<DatabaseInfoBaseResponse>
    {
        public GetDatabaseInfoPaginatedResponse() { }
    }
}
