/*
 * Defines the PUT request that assigns a lock to a customer, its Guid response, and its validator.
 * The validator passes the permission items to the extension methods in
 * LmsApplicationContractsHelper, so each item type must be a defined enum value and no type may
 * repeat.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using Melvelin.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class AssignLockToCustomerRequest : RequestBase
{
    public AssignLockToCustomerRequest() : base("/api/lms/lock-info/assign-lock-to-customer", "lock-info",
        method: System.Net.Http.HttpMethod.Put)
    {
    }

    [Required]
    [DisplayName("شناسه قفل")]
    public Guid LockInfoId { get; set; }

    [Required]
    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }

    /// <summary>
    /// DataAnnotations validation of [Required] rejects null, empty or whitespace text here, and
    /// the validator adds no rule of its own for Description.
    /// </summary>
    [Required]
    [DisplayName("توضیحات")]
    public string Description { get; set; }

    [DisplayName("تاریخ فاکتور")]
    public DateTime? InvoiceDate { get; set; }

    [DisplayName("شماره فاکتور")]
    public string? InvoiceNumber { get; set; }

    [DisplayName("مجوزهای قفل")]
    public List<LockInfoPermissionItemDto> LockInfoPermissionItems { get; set; } = new();
}

public class AssignLockToCustomerResponse
{
    public AssignLockToCustomerResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class AssignLockToCustomerValidator : AbstractValidator<AssignLockToCustomerRequest>
{
    public AssignLockToCustomerValidator()
    {
        RuleFor(x => x.LockInfoId).NotEmpty();

        RuleFor(x => x.CustomerId).NotEmpty()
            .WithMessage(Localizer.LicenseManagement.Messages.CustomerIdCanNotBeEmpty);

        // An empty list fails only NotEmpty, because both Must checks return true when there are
        // no items. Two items of the same defined type fail only the uniqueness check.
        RuleFor(x => x.LockInfoPermissionItems).NotEmpty()
            .WithMessage(Localizer.LicenseManagement.Messages.PermissionItemsCanNotBeEmpty)
            .Must(items => items.HasValidItemTypes())
            .WithMessage(Localizer.LicenseManagement.Messages.InvalidPermissionItemType)
            .Must(items => items.ContainsItemsOfUniqueTypes())
            .WithMessage(Localizer.LicenseManagement.Messages.PermissionItemsContainsItemsOfTheSameType);
    }
}
