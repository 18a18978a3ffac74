/*
 * Id is a non-nullable Guid, so an unset filter holds Guid.Empty.
 */
namespace Modules.Ticket.Blazor.Models.Customer;

public class CustomerFilter
{
    public Guid Id { get; set; }
}
