/*
 * Update validation only requires Id to be non-zero; title, cluster and description are not
 * checked.
 */
using FluentValidation;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class UpdateEnumerationValidator : AbstractValidator<UpdateEnumerationRequest>
{
    public UpdateEnumerationValidator()
    {
        RuleFor(x => x.Id).NotEmpty();
    }
}
