/*
 * Defines the request that creates a note for a customer, its Guid response, and a validator that
 * requires a customer Id and a description.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using Melvelin.Shared.Models;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melvelin.LicenseManagement.LMS.Notes;

public class CreateNoteRequest : RequestBase
{
    /// <summary>
    /// Shares the note path with the delete and update requests. Those pass DELETE and PUT, while
    /// this one takes RequestBase's default method.
    /// </summary>
    public CreateNoteRequest() : base("/api/lms/note", "note")
    {
    }

    /// <summary>
    /// [Required] on a Guid never fails, because a value type is never null; CreateNoteValidator
    /// rejects Guid.Empty.
    /// </summary>
    [Required]
    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

    [DisplayName("رشته جستجو")]
    public string? SearchTerm { get; set; }
}

public class CreateNoteResponse
{
    public CreateNoteResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

public class CreateNoteValidator : AbstractValidator<CreateNoteRequest>
{
    public CreateNoteValidator()
    {
        RuleFor(x => x.CustomerId).NotEmpty();

        // NotEmpty rejects null, empty and whitespace-only text, so Description is required here
        // despite its nullable type.
        RuleFor(x => x.Description)
            .NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.DescriptionCanNotBeEmpty);
    }
}
