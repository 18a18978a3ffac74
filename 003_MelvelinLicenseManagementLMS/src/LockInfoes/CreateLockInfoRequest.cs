/*
 * Defines the request that creates a lock record, its Guid response, and a validator whose only
 * rule requires a serial.
 */
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

using FluentValidation;
using Melvelin.Shared.Localizing;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

public class CreateLockInfoRequest : RequestBase
{
    public CreateLockInfoRequest() : base("/api/lms/lock-info", "lock-info")
    {
    }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

    [DisplayName("سریال قفل")]
    public string? Serial { get; set; }

    /// <summary>
    /// [Required] on an enum never fails, because a value type is never null.
    /// </summary>
    [Required]
    [DisplayName("شناسه نوع قفل")]
    public LockInfoTypes TypeEnumerationId { get; set; }
}

public class CreateLockInfoResponse
{
    public CreateLockInfoResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class CreateLockInfoValidator : AbstractValidator<CreateLockInfoRequest>
{
    public CreateLockInfoValidator()
    {
        // NotEmpty rejects null, empty and whitespace-only serials, even though the property type
        // allows null.
        RuleFor(x => x.Serial)
            .NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.LockInfoSerialCanNotBeEmpty);
    }
}
