/*
 * Defines the DELETE request for one note by Id, its response, and a validator that rejects
 * Guid.Empty.
 */
using FluentValidation;
using Melvelin.Shared.Models;
using System;

namespace Melvelin.LicenseManagement.LMS.Notes;

public class DeleteNoteRequest : RequestBase
{
    /// <summary>
    /// Uses the same path as note creation, and the DELETE method tells the two apart.
    /// </summary>
    public DeleteNoteRequest() : base("/api/lms/note", "note", method: System.Net.Http.HttpMethod.Delete)
    {

    }

    public Guid Id { get; set; }
}

public class DeleteNoteResponse
{
    public DeleteNoteResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class DeleteNoteValidator : AbstractValidator<DeleteNoteRequest>
{
    public DeleteNoteValidator()
    {
        RuleFor(x => x.Id).NotEmpty();
    }
}
