/*
 * Fails a license download request whose CustomerId is Guid.Empty, with the shared customer-id
 * message.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class DownloadLicenseValidator : AbstractValidator<DownloadLicenseRequest>
{

    public DownloadLicenseValidator()
    {
        RuleFor(x => x.CustomerId).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerIdCanNotBeEmpty);

    }
}
