/*
 * Returns the Guid of the deleted customer, set by the constructor.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class DeleteCustomerResponse
{
    public DeleteCustomerResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
