/*
 * Validates a request to create a database record. The owner title must be non-empty, and the
 * status and version-type values must be defined members of their enums. The permission item list
 * must be non-empty and pass the item-type and unique-type checks, and each failure reports its
 * own localized message.
 */
using FluentValidation;
using Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions;
using Melvelin.Shared.Localizing;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{
    public class CreateDatabaseInfoValidator : AbstractValidator<CreateDatabaseInfoRequest>
    {
        public CreateDatabaseInfoValidator()
        {

            RuleFor(x => x.OwnerTitle).NotEmpty()
                 .WithMessage(Localizer.LicenseManagement.Messages.DatabaseOwnerTitleCanNotBeEmpty);

            // IsInEnum rejects an integer cast into the enum type that matches no declared member,
            // which a plain enum property would otherwise accept.
            RuleFor(x => x.StatusEnumerationId).IsInEnum()
                  .WithMessage(Localizer.LicenseManagement.Messages.InvalidValueForEnum("وضعیت دیتابیس"));

            // The Persian text passed to InvalidValueForEnum is the field label shown in the
            // error, naming the version-type field here.
            RuleFor(x => x.VersionTypeEnumerationId).IsInEnum()
                  .WithMessage(Localizer.LicenseManagement.Messages.InvalidValueForEnum("نوع نسخه دیتابیس"));

            // Validation for permissions
            RuleFor(x => x.DatabaseInfoPermissionItems).NotEmpty()
                .WithMessage(Localizer.LicenseManagement.Messages.PermissionItemsCanNotBeEmpty)
                .Must(items => items.HasValidItemTypes())
                .WithMessage(Localizer.LicenseManagement.Messages.InvalidPermissionItemType)
                .Must(items => items.ContainsItemsOfUniqueTypes())
                .WithMessage(Localizer.LicenseManagement.Messages.PermissionItemsContainsItemsOfTheSameType);
        }
    }
}
