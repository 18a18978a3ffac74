/*
 * Removes one authorized-agent lock link by Id via HTTP DELETE, on the route shared with create
 * and list.
 */
using Melvelin.Shared.Models;
using System;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class DeleteAuthorizedAgentLockRequest : RequestBase
{
    public DeleteAuthorizedAgentLockRequest() : base("/api/lms/customer/authorized-agent-lock", "customer", HttpMethod.Delete)
    {
    }

    public Guid Id { get; set; }
}
