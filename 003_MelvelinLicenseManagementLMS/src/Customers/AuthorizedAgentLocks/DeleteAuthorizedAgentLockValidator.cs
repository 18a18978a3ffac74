/*
 * Rejects a delete-lock request whose Id is Guid.Empty, reusing the lock-id-empty message from the
 * shared localizer.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class DeleteAuthorizedAgentLockValidator : AbstractValidator<DeleteAuthorizedAgentLockRequest>
{
    public DeleteAuthorizedAgentLockValidator()
    {
        RuleFor(x => x.Id).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.LockIdCanNotBeEmpty);
    }
}
