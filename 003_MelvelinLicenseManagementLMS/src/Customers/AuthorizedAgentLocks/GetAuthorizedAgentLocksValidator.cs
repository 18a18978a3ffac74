/*
 * Fails a lock-list request whose CustomerId is Guid.Empty, which is also the property's value
 * when it is never set.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using static Melvelin.Shared.Localizing.Localizer;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class GetAuthorizedAgentLocksValidator : AbstractValidator<GetAuthorizedAgentLocksRequest>
{
    public GetAuthorizedAgentLocksValidator()
    {
        RuleFor(x => x.CustomerId).NotEmpty().WithMessage(Localizer.LicenseManagement.Messages.CustomerIdCanNotBeEmpty);
    }
}
