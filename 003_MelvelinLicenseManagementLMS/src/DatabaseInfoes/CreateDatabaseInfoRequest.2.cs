using FluentValidation;
using Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions;
using Melvelin.Shared.Localizing;
using Melvelin.Shared.Models;
using System.ComponentModel;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{
    /// <summary>
    /// Creates a customer database record together with its initial permission items, posted to the
    /// shared database-info route.
    /// </summary>
    public class CreateDatabaseInfoRequest : RequestBase
    {

        public CreateDatabaseInfoRequest() : base("/api/lms/database-info", "database-info", HttpMethod.Post)
        {
        }

        [DisplayName("عنوان دیتابیس")]
        public string OwnerTitle { get; set; }

        [DisplayName("توضیحات")]
        public string Description { get; set; }

        [DisplayName("شناسه مشتری")]
        public Guid CustomerId { get; set; }

        [DisplayName("تاریخ پشتیبانی")]
        public DateTime? SupportDate { get; set; }

        [DisplayName("شناسه وضعیت")]
        public DatabaseInfoStatuses StatusEnumerationId { get; set; }

        [DisplayName("شناسه نوع نسخه دیتابیس")]
        public DatabaseVersionTypeStatuses VersionTypeEnumerationId { get; set; }

        [DisplayName("شماره قفل")]
        public string LockNumber { get; set; }

        [DisplayName("لیست مجوز")]
        public List<DatabaseInfoPermissionItemDto> DatabaseInfoPermissionItems { get; set; } = new();
    }

    public class CreateDatabaseInfoResponse
    {
        public CreateDatabaseInfoResponse(Guid id)
        {
            this.Id = id;
        }
        public Guid Id { get; set; }
    }

    public class CreateDatabaseInfoValidator : AbstractValidator<CreateDatabaseInfoRequest>
    {
        public CreateDatabaseInfoValidator()
        {

            // The owner title is the only free-text field that must be filled in; description,
            // support date and lock number stay optional.
            RuleFor(x => x.OwnerTitle).NotEmpty()
                 .WithMessage(Localizer.LicenseManagement.Messages.DatabaseOwnerTitleCanNotBeEmpty);

            // IsInEnum rejects integers that were cast to the enum but match no declared member,
            // which model binding alone would accept.
            RuleFor(x => x.StatusEnumerationId).IsInEnum()
                  .WithMessage(Localizer.LicenseManagement.Messages.InvalidValueForEnum("وضعیت دیتابیس"));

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
