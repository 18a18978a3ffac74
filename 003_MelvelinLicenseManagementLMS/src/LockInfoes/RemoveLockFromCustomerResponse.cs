/*
 * Holds the Guid id returned by the remove-lock-from-customer call.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class RemoveLockFromCustomerResponse
{
    public RemoveLockFromCustomerResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
