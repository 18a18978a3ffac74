/*
 * Customer response types: a paged list of CustomerResponse, and an update result whose primary
 * constructor requires the id.
 */
using System;

namespace Modules.Ticket.Blazor.Models.Customer;

public class CustomerListResponse : PagedListResponse<CustomerResponse>
{
}
public class CustomerResponse : Customer
{
}

public class UpdateCustomerByUserIdResponse(Guid id)
{
    public Guid Id { get; set; } = id;

    public string? PhoneNumber { get; set; }

    public bool SmsEnable { get; set; }
}
