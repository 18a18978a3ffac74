/*
 * Fails a customer delete when Id is Guid.Empty, reporting the localized customer-id-empty
 * message.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class DeleteCustomerValidator : AbstractValidator<DeleteCustomerRequest>
{
    public DeleteCustomerValidator()
    {
        RuleFor(x => x.Id).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerIdCanNotBeEmpty);

    }
}
