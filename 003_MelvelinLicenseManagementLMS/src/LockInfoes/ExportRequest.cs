/*
 * Defines the PUT request that exports a lock by its Id, its Guid response, and a validator that
 * rejects Guid.Empty.
 */
using FluentValidation;
using Melvelin.Shared.Models;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class ExportRequest : RequestBase
{
    public ExportRequest() : base("/api/lms/lock-info/export", "lock-info", method: System.Net.Http.HttpMethod.Put)
    {
    }

    /// <summary>
    /// [Required] alone never fails on a Guid. The NotEmpty rule in ExportValidator is what rejects
    /// Guid.Empty.
    /// </summary>
    [Required]
    [DisplayName("شناسه قفل")]
    public Guid LockInfoId { get; set; }
}

public class ExportResponse
{
    public ExportResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class ExportValidator : AbstractValidator<ExportRequest>
{
    public ExportValidator()
    {
        RuleFor(x => x.LockInfoId).NotEmpty();
    }
}
