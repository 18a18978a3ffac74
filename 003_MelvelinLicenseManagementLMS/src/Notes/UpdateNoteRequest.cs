/*
 * Defines the PUT request that edits a note, its Guid response, and a validator that requires a
 * customer Id and a description.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using Melvelin.Shared.Models;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melvelin.LicenseManagement.LMS.Notes;

public class UpdateNoteRequest : RequestBase
{
    public UpdateNoteRequest() : base("/api/lms/note", "note", method: System.Net.Http.HttpMethod.Put)
    {

    }

    /// <summary>
    /// UpdateNoteValidator has no rule for Id, so Guid.Empty passes validation here.
    /// </summary>
    public Guid Id { get; set; }

    [Required]
    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

    [DisplayName("رشته جستجو")]
    public string? SearchTerm { get; set; }
}

public class UpdateNoteResponse
{
    public UpdateNoteResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class UpdateNoteValidator : AbstractValidator<UpdateNoteRequest>
{
    public UpdateNoteValidator()
    {
        // As on create, Guid.Empty is rejected for CustomerId.
        RuleFor(x => x.CustomerId).NotEmpty();

        // NotEmpty fails on null, empty or whitespace-only text, so an update cannot clear the
        // description.
        RuleFor(x => x.Description)
            .NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.DescriptionCanNotBeEmpty);
    }
}
