/*
 * Fails a device delete whose Id is Guid.Empty, reporting the localized device-id-empty message.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers.Devices;

public class DeleteDeviceValidator : AbstractValidator<DeleteDeviceRequest>
{
    public DeleteDeviceValidator()
    {
        RuleFor(x => x.Id).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.DeviceIdCanNotBeEmpty);
    }
}
