/*
 * Returns the Guid assigned to the newly created customer.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class CreateCustomerResponse
{
    public CreateCustomerResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
