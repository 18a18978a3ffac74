/*
 * Checks user name length, email format, that the role and resource collections are not null, and
 * that at least one name part is given.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using Volo.Abp;

namespace Melvelin.LicenseManagement.LMS.Users;

public class LMSUpdateUserValidator : AbstractValidator<LMSUpdateUserRequest>
{
    public LMSUpdateUserValidator()
    {
        RuleFor(x => x.UserName)
            .NotEmpty().WithMessage(Localizer.Auth.Messages.UsernameIsRequired)
            .MinimumLength(2)
            .MaximumLength(100);

        RuleFor(x => x.Email)
            .EmailAddress()
            .WithMessage(Localizer.Auth.Messages.InvalidEmail);

        RuleFor(x => x.UserRoles).NotNull();

        RuleFor(x => x.UserResources).NotNull();

        // This rule is attached to FirstName but reads both names. It fails only when both are
        // null or whitespace, and its error is reported under FirstName.
        RuleFor(x => x.FirstName)
            .Must((request, _) => !request.FirstName.IsNullOrWhiteSpace() || !request.LastName.IsNullOrWhiteSpace())
            .WithMessage(Localizer.Auth.Messages.FirstNameOrLastNameIsRequired);
    }
}
