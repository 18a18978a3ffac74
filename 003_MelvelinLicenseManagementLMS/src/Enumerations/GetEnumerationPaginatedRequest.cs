/*
 * Paged and sorted enumeration query; Filter is created with the request, so it is non-null by
 * default, and SearchTerms is optional free text.
 */
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class GetEnumerationPaginatedRequest : PagedAndSortedRequestBase
{
    public GetEnumerationPaginatedRequest() : base
    (
        route: "/api/lms/enumeration/paginated",
        productUniqueName: "enumeration"
    )
    {
    }

    public EnumerationFilter Filter { get; set; } = new();
    public string? SearchTerms { get; set; }
}
