/*
 * FluentValidation validator type for the license-history create request, with a parameterless
 * constructor where rules are registered.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class CreateLicenseHistoryValidator : AbstractValidator<CreateLicenseHistoryRequest>
{

    public CreateLicenseHistoryValidator()
    {

    }
}
