/*
 * Lists the authorized-agent lock links of one customer with HTTP GET. CustomerId selects the
 * customer and is checked by its validator.
 */
using Melvelin.Shared.Models;
using System;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class GetAuthorizedAgentLocksRequest : RequestBase
{
    public GetAuthorizedAgentLocksRequest() : base("/api/lms/customer/authorized-agent-lock", "customer", HttpMethod.Get)
    {
    }

    public Guid CustomerId { get; set; }

}
