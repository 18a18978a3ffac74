/*
 * Validator for enumeration creation; it registers no rules, so every request passes.
 */
using FluentValidation;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class CreateEnumerationValidator : AbstractValidator<CreateEnumerationRequest>
{
    public CreateEnumerationValidator()
    {
    }
}
