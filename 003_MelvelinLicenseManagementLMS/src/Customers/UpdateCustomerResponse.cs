/*
 * Returns the Guid of the updated customer.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class UpdateCustomerResponse
{
    public UpdateCustomerResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
