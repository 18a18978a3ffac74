/*
 * Create request for a lock permission record, with its response and validator; create, update and
 * delete share the lock-info-permission route. The validator requires a non-empty LockInfoId and
 * checks the item list in three steps, each followed by its own localized message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Melvelin.Shared.Localizing;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes.LockInfoPermissions;

public class CreateLockInfoPermissionRequest : RequestBase
{
    public CreateLockInfoPermissionRequest() : base(
        route: "/api/lms/lock-info/lock-info-permission",
        productUniqueName: "lock-info"
    )
    {
    }

    /// <summary>
    /// Starts empty, so a caller that adds no items fails the validator's NotEmpty check.
    /// </summary>
    public List<LockInfoPermissionItemDto> LockInfoPermissionItems { get; set; } = [];

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

    [DisplayName("تاریخ فاکتور")]
    public DateTime? InvoiceDate { get; set; }

    [DisplayName("شماره فاکتور")]
    public string? InvoiceNumber { get; set; }

    [Required]
    [DisplayName("شناسه قفل")]
    public Guid LockInfoId { get; set; }
}

public class CreateLockInfoPermissionResponse
{
    public CreateLockInfoPermissionResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class CreateLockInfoPermissionValidator : AbstractValidator<CreateLockInfoPermissionRequest>
{
    public CreateLockInfoPermissionValidator()
    {
        RuleFor(x => x.LockInfoId).NotEmpty();

        // NotEmpty rejects a null or empty list; the two Must checks hand the list to
        // LmsApplicationContractsHelper for the item-type and type-uniqueness checks, and each
        // WithMessage applies to the check just before it.
        RuleFor(x => x.LockInfoPermissionItems)
            .NotEmpty()
            .WithMessage(Localizer.LicenseManagement.Messages.PermissionItemsCanNotBeEmpty)
            .Must(items => LmsApplicationContractsHelper.HasValidItemTypes(items))
            .WithMessage(Localizer.LicenseManagement.Messages.InvalidPermissionItemType)
            .Must(items => LmsApplicationContractsHelper.ContainsItemsOfUniqueTypes(items))
            .WithMessage(Localizer.LicenseManagement.Messages.PermissionItemsContainsItemsOfTheSameType)
            ;
    }
}
