/*
 * Device creation needs a non-empty CustomerId and a DeviceId that is not null, empty or
 * whitespace, each with its own localized message.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers.Devices;

public class CreateDeviceValidator : AbstractValidator<CreateDeviceRequest>
{
    public CreateDeviceValidator()
    {
        RuleFor(x => x.CustomerId).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerIdCanNotBeEmpty);
        RuleFor(x => x.DeviceId).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.DeviceIdCanNotBeEmpty);

    }
}
