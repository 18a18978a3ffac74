/*
 * Returns the Guid of the created authorized-agent lock link, passed in through the constructor.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class CreateAuthorizedAgentLockResponse
{
    public CreateAuthorizedAgentLockResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
