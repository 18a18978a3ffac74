/*
 * Fetches one license history entry by Id with HTTP GET on its get-by-id route.
 */
using Melvelin.Shared.Models;
using System;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class GetLicenseHistoryByIdRequest : RequestBase
{
    public GetLicenseHistoryByIdRequest() : base("/api/lms/customer/license-history/get-by-id", "customer", HttpMethod.Get)
    {
    }

    public Guid Id { get; set; }
}
