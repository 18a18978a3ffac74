/*
 * Returns the Guid of the removed device record.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers.Devices;

public class DeleteDeviceResponse
{
    public DeleteDeviceResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
