/*
 * Lists one customer's devices over HTTP GET, selected by CustomerId.
 */
using Melvelin.Shared.Models;
using System;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers.Devices;

public class GetDevicePaginatedRequest : RequestBase
{
    public GetDevicePaginatedRequest() : base("/api/lms/customer/device", "customer", HttpMethod.Get)
    {
    }

    public Guid CustomerId { get; set; }

}
