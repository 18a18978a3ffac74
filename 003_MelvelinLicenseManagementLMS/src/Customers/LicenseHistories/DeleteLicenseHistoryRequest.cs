/*
 * Removes one license history entry by Id through HTTP DELETE on the license-history route.
 */
using Melvelin.Shared.Models;
using System;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class DeleteLicenseHistoryRequest : RequestBase
{
    public DeleteLicenseHistoryRequest() : base("/api/lms/customer/license-history", "customer", HttpMethod.Delete)
    {
    }

    public Guid Id { get; set; }
}
