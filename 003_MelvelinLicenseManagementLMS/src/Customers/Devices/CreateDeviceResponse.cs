/*
 * Returns the Guid of the newly registered device record.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers.Devices;

public class CreateDeviceResponse
{
    public CreateDeviceResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
