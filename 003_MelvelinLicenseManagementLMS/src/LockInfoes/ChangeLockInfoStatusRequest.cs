/*
 * Defines the request that sets a lock's status by its Id, its response, and a validator that
 * rejects Guid.Empty and undefined status values.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using Melvelin.Shared.Models;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class ChangeLockInfoStatusRequest : RequestBase
{
    public ChangeLockInfoStatusRequest() : base("/api/lms/lock-info/change-lock-status", "lock-info")
    {
    }

    [DisplayName("شناسه قفل")] public Guid Id { get; set; }
    
    [DisplayName("شناسه وضعیت")]
    public LockInfoStatuses StatusEnumerationId { get; set; }
}

public class ChangeLockInfoStatusResponse
{
    public ChangeLockInfoStatusResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class ChangeLockInfoStatusValidator : AbstractValidator<ChangeLockInfoStatusRequest>
{
    public ChangeLockInfoStatusValidator()
    {
        RuleFor(x => x.Id).NotEmpty();

        // IsInEnum fails for any number cast to LockInfoStatuses that has no named member, such as
        // a raw value sent in JSON.
        RuleFor(x => x.StatusEnumerationId)
            .IsInEnum()
            .WithMessage(Localizer.LicenseManagement.Messages.InvalidValueForEnum("وضعیت قفل"));
    }
}
