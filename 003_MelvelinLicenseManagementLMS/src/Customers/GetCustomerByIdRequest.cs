/*
 * Fetches one customer by Id with HTTP GET on the get-by-id route.
 */
using Melvelin.Shared.Models;
using System;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class GetCustomerByIdRequest : RequestBase
{
    public GetCustomerByIdRequest() : base("/api/lms/customer/get-by-id", "customer", HttpMethod.Get)
    {
    }

    public Guid Id { get; set; }
}
