/*
 * Deletes a customer by Id using HTTP DELETE on the base customer route.
 */
using Melvelin.Shared.Models;
using System;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class DeleteCustomerRequest : RequestBase
{
    public DeleteCustomerRequest() : base("/api/lms/customer", "customer", HttpMethod.Delete)
    {
    }

    public Guid Id { get; set; }
}
