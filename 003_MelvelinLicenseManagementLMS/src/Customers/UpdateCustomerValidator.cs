/*
 * Fails a customer update when Id is Guid.Empty or Title is null, empty or whitespace, each rule
 * adding its own localized message.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class UpdateCustomerValidator : AbstractValidator<UpdateCustomerRequest>
{
    public UpdateCustomerValidator()
    {
        RuleFor(x => x.Id).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerIdCanNotBeEmpty);
        RuleFor(x => x.Title).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerTitleCanNotBeEmpty);
    }
}
