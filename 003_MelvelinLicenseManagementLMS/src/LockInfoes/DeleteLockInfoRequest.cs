/*
 * Defines the DELETE request for one lock by Id, its response, and a validator that rejects
 * Guid.Empty.
 */
using FluentValidation;
using Melvelin.Shared.Models;
using System;
using System.Net.Http;
using System.ComponentModel.DataAnnotations;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class DeleteLockInfoRequest : RequestBase
{
    /// <summary>
    /// Uses the same path as CreateLockInfoRequest, and only the DELETE method sets the two apart.
    /// </summary>
    public DeleteLockInfoRequest() : base("/api/lms/lock-info", "lock-info", method: HttpMethod.Delete)
    {

    }
    
    public Guid Id { get; set; }
}

public class DeleteLockInfoResponse
{
    public DeleteLockInfoResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class DeleteLockInfoValidator : AbstractValidator<DeleteLockInfoRequest>
{
    public DeleteLockInfoValidator()
    {
        RuleFor(x => x.Id).NotEmpty();
    }
}
