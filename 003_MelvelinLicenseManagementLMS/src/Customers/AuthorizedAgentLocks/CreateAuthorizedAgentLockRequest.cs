/*
 * Request for linking a lock to a customer as an authorized agent, sent to the route given to the
 * base constructor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class CreateAuthorizedAgentLockRequest : RequestBase
{
    public CreateAuthorizedAgentLockRequest() : base("/api/lms/customer/authorized-agent-lock", "customer")
    {
    }
    /// <summary>
    /// Unlike the lock id this has no annotation; only the validator guards it, rejecting
    /// Guid.Empty.
    /// </summary>
    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }

    [DisplayName("شناسه قفل")]
    [Required]
    public Guid  AuthorizedAgentLockId { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

}
