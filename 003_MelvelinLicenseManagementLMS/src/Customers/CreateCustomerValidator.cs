/*
 * Fails customer creation when Title is null, empty or only whitespace, using the shared localized
 * message.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class CreateCustomerValidator : AbstractValidator<CreateCustomerRequest>
{
    public CreateCustomerValidator()
    {
        RuleFor(x => x.Title).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerTitleCanNotBeEmpty);

    }
}
