/*
 * Delete request for a lock permission record, sent with HTTP DELETE, with a reply that echoes the
 * Guid id and a validator.
 */
using System;
using FluentValidation;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes.LockInfoPermissions;

public class DeleteLockInfoPermissionRequest : RequestBase
{
    public DeleteLockInfoPermissionRequest() : base(
        route: "/api/lms/lock-info/lock-info-permission",
        productUniqueName: "lock-info",
        method: System.Net.Http.HttpMethod.Delete
    )
    {
    }

    /// <summary>
    /// Id of the lock info permission to be deleted
    /// </summary>
    public Guid Id { get; set; }
}

/// <summary>
/// Echoes the Guid id of the deleted permission record.
/// </summary>
public class DeleteLockInfoPermissionResponse
{
    public DeleteLockInfoPermissionResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class DeleteLockInfoPermissionValidator : AbstractValidator<DeleteLockInfoPermissionRequest>
{
    public DeleteLockInfoPermissionValidator()
    {
        // For a Guid, NotEmpty rejects Guid.Empty, which is the default when Id is not supplied.
        RuleFor(x => x.Id).NotEmpty().WithMessage("Id is required.");
    }
}
