/*
 * Checks a customer status change: the id must be non-empty and Status a defined value.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class ChangeCustomerStatusRequestValidator : AbstractValidator<ChangeCustomerStatusRequest>
{
    public ChangeCustomerStatusRequestValidator()
    {
        RuleFor(x => x.CustomerId).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerIdCanNotBeEmpty);
        // IsInEnum fails for numeric values with no named CustomerStatuses member, such as an
        // integer cast outside the enum's range.
        RuleFor(x => x.Status).IsInEnum().WithMessage("مقدار وضعیت ارسال شده نامعتبر است");
    }
}
