/*
 * Fails license issuing when CustomerId is Guid.Empty, which is the value the property holds when
 * never set.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class IssueLicenseValidator : AbstractValidator<IssueLicenseRequest>
{
    public IssueLicenseValidator()
    {
        RuleFor(x => x.CustomerId).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerIdCanNotBeEmpty);
    }

}
