/*
 * Removes a device record by its Guid Id through HTTP DELETE on the device route.
 */
using Melvelin.Shared.Models;
using System;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers.Devices;

public class DeleteDeviceRequest : RequestBase
{
    public DeleteDeviceRequest() : base("/api/lms/customer/device", "customer", HttpMethod.Delete)
    {
    }

    public Guid Id { get; set; }
}
