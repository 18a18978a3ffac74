/*
 * Fails a license-history delete whose Id is Guid.Empty. With no WithMessage, FluentValidation's
 * default not-empty message is reported.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class DeleteLicenseHistoryValidator : AbstractValidator<DeleteLicenseHistoryRequest>
{
    public DeleteLicenseHistoryValidator()
    {
        RuleFor(x => x.Id).NotEmpty();

    }
}
