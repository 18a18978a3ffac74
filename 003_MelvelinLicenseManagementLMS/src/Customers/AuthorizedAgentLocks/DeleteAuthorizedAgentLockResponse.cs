/*
 * Echoes back the Guid of the removed authorized-agent lock link, passed through the constructor.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class DeleteAuthorizedAgentLockResponse
{
    public DeleteAuthorizedAgentLockResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
