/*
 * Request sent with HTTP DELETE to the remove-lock-from-customer route, naming the lock by
 * LockInfoId, plus its validator.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class RemoveLockFromCustomerRequest : RequestBase
{
    public RemoveLockFromCustomerRequest() : base(
        route: "/api/lms/lock-info/remove-lock-from-customer",
        productUniqueName: "lock-info",
        method: System.Net.Http.HttpMethod.Delete
    )
    {
    }

    [Required]
    [DisplayName("شناسه قفل")]
    public Guid LockInfoId { get; set; }
}

public class RemoveLockFromCustomerValidator : AbstractValidator<RemoveLockFromCustomerRequest>
{
    public RemoveLockFromCustomerValidator()
    {
        // NotEmpty rejects Guid.Empty, which [Required] on a non-nullable Guid does not catch.
        RuleFor(x => x.LockInfoId).NotEmpty();
    }
}
