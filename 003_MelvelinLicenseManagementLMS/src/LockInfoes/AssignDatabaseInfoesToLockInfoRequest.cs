/*
 * Request that links a list of database records to one lock, sent to the assign-database-infoes
 * route with RequestBase's default method, along with its FluentValidation rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class AssignDatabaseInfoesToLockInfoRequest : RequestBase
{
    public AssignDatabaseInfoesToLockInfoRequest() : base(
        route: "/api/lms/lock-info/assign-database-infoes",
        productUniqueName: "lock-info"
    )
    {
    }

    [Required]
    [DisplayName("شناسه قفل")]
    public Guid LockInfoId { get; set; }

    /// <summary>
    /// [Required] on a list rejects only null, the same case the NotNull rule below rejects.
    /// </summary>
    [Required]
    [DisplayName("شناسه دیتابیس ها")]
    public List<Guid> DatabaseInfoIds { get; set; }
}

public class AssignDatabaseInfoesToLockInfoValidator : AbstractValidator<AssignDatabaseInfoesToLockInfoRequest>
{
    public AssignDatabaseInfoesToLockInfoValidator()
    {
        // NotEmpty already rejects Guid.Empty for a Guid, so both checks reject the same value; the
        // message is set for the second check only.
        RuleFor(
                x => x.LockInfoId
            ).NotEmpty()
            .NotEqual(Guid.Empty)
            .WithMessage("LockInfoId is required.")
            ;
        
        // NotNull lets an empty list through, and neither rule looks at duplicate ids or
        // Guid.Empty entries inside the list.
        RuleFor(
                x => x.DatabaseInfoIds
            ).NotNull()
            .WithMessage("DatabaseInfoIds is required.")
            ;
    }
}
