/*
 * Update request for a lock record, sent with HTTP PUT to the lock-info route and carrying only Id
 * and Description, plus its validator.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class UpdateLockInfoRequest : RequestBase
{
    public UpdateLockInfoRequest() : base(
        route: "/api/lms/lock-info",
        productUniqueName: "lock-info",
        method: System.Net.Http.HttpMethod.Put
    )
    {
    }

    [Required]
    [DisplayName("شناسه قفل")]
    public Guid Id { get; set; }
    [Required]
    [DisplayName("توضیحات")]
    public string Description { get; set; }
}

public class UpdateLockInfoValidator : AbstractValidator<UpdateLockInfoRequest>
{
    public UpdateLockInfoValidator()
    {
        // Only Id is checked here; the [Required] on Description applies only where
        // DataAnnotations validation runs.
        RuleFor(x => x.Id).NotEmpty();
    }
}
