/*
 * Returns the Guid produced by issuing a license, set by the constructor.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class IssueLicenseResponse
{
    public IssueLicenseResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }

}
