/*
 * Paged license-history query. Filter starts as a new LicenseHistoryFilter, so it is not null by
 * default, and SearchTerms holds optional free text.
 */
using Melvelin.Shared.Models;
using System.ComponentModel;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class GetLicenseHistoryPaginatedRequest : PagedAndSortedRequestBase
{
    public GetLicenseHistoryPaginatedRequest() : base("/api/lms/customer/license-history/paginated", "customer")
    {
    }


    [DisplayName("فیلتر")]
    public LicenseHistoryFilter Filter { get; set; } = new LicenseHistoryFilter();

    public string? SearchTerms { get; set; }
}
