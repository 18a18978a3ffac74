/*
 * Paged list and single-item response types built on License, adding nothing.
 */
namespace Modules.Ticket.Blazor.Models.Licenses
{
    public class CustomerLicenseListResponse : PagedListResponse<CustomerLicenseResponse>
    {
    }
    public class CustomerLicenseResponse : License
    {
    }
}
