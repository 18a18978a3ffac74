/*
 * Update request for a lock permission record, sent with HTTP PUT, with its reply and validator.
 * It carries no permission items or lock id, so only the description and invoice fields travel
 * with an update.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes.LockInfoPermissions;

public class UpdateLockInfoPermissionRequest : RequestBase
{
    public UpdateLockInfoPermissionRequest() : base(
        route: "/api/lms/lock-info/lock-info-permission",
        productUniqueName: "lock-info",
        method: System.Net.Http.HttpMethod.Put
    )
    {
    }

    /// <summary>
    /// Id of the lock info permission to be updated
    /// </summary>
    public Guid Id { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

    [DisplayName("تاریخ فاکتور")]
    public DateTime? InvoiceDate { get; set; }

    [DisplayName("شماره فاکتور")]
    public string? InvoiceNumber { get; set; }
}

public class UpdateLockInfoPermissionResponse
{
    public UpdateLockInfoPermissionResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class UpdateLockInfoPermissionValidator : AbstractValidator<UpdateLockInfoPermissionRequest>
{
    public UpdateLockInfoPermissionValidator()
    {
        // Only Id is checked: Guid.Empty fails, while the nullable description and invoice fields
        // may all be null.
        RuleFor(x => x.Id).NotEmpty();
    }
}
