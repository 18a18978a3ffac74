/*
 * CustomerId is nullable, so the filter can be left empty.
 */
namespace Modules.Ticket.Blazor.Models.Licenses;

public class CustomerLicenseFilter
{
    public Guid? CustomerId { get; set; }
}
