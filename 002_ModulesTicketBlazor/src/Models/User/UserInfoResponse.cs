/*
 * Extends User with audit, soft-delete, tenant, confirmation, failed-access, lockout, concurrency
 * and password-change fields. Date and Guid fields are non-nullable, so any left unset hold
 * DateTime.MinValue or Guid.Empty rather than null, and LockoutEnd cannot express no lockout as
 * null.
 */
using System;

namespace Modules.Ticket.Blazor.Models.User;

public class UserInfoResponse : User
{
    public string? AdditionalProp1 { get; set; }
    public string? AdditionalProp2 { get; set; }
    public string? AdditionalProp3 { get; set; }

    public DateTime CreationTime { get; set; }
    public Guid CreatorId { get; set; }
    public DateTime LastModificationTime { get; set; }
    public Guid LastModifierId { get; set; }
    public bool IsDeleted { get; set; }
    public Guid DeleterId { get; set; }
    public DateTime DeletionTime { get; set; }
    public Guid TenantId { get; set; }
    public bool EmailConfirmed { get; set; }
    public bool PhoneNumberConfirmed { get; set; }
    public int AccessFailedCount { get; set; }
    public DateTime LockoutEnd { get; set; }
    public string? ConcurrencyStamp { get; set; }
    public int EntityVersion { get; set; }
    public DateTime LastPasswordChangeTime { get; set; }
}
