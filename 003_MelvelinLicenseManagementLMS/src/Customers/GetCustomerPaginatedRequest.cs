/*
 * Paged customer query built on PagedAndSortedRequestBase. Filter starts as a new object, so
 * callers can set its fields directly, and SearchTerms carries optional free text.
 */
using Melvelin.Shared.Models;
using System.ComponentModel;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class GetCustomerPaginatedRequest : PagedAndSortedRequestBase
{
    public GetCustomerPaginatedRequest() : base("/api/lms/customer/paginated", "customer")
    {
    }


    [DisplayName("فیلتر")]
    public CustomerFilter Filter { get; set; } = new CustomerFilter();

    public string? SearchTerms { get; set; }
}
