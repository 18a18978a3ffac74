/*
 * FluentValidation rules for the create-lock request: both ids must be non-empty.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class CreateAuthorizedAgentLockValidator : AbstractValidator<CreateAuthorizedAgentLockRequest>
{
    public CreateAuthorizedAgentLockValidator()
    {
        RuleFor(x => x.CustomerId).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerIdCanNotBeEmpty);
        // NotEmpty on a Guid fails only for Guid.Empty, so any other value passes here whether or
        // not such a lock exists.
        RuleFor(x => x.AuthorizedAgentLockId).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.LockIdCanNotBeEmpty);

    }
}
