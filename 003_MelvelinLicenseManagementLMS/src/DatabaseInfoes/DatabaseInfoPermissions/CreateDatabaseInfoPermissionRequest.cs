/*
 * Request, response and validator for adding a permission set to an existing database record. The
 * request names the database by Guid and carries invoice details and a list of permission items.
 * The validator requires a non-empty database id and runs the same three item-list rules as
 * database creation. The response returns the new permission's Guid.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using Melvelin.Shared.Models;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions
{
    public class CreateDatabaseInfoPermissionRequest : RequestBase
    {

        public CreateDatabaseInfoPermissionRequest() : base("/api/lms/database-info/database-info-permission", "database-info")
        {
        }

        [Required]
        [DisplayName("شناسه دیتابیس")]
        public Guid DatabaseInfoId { get; set; }

        [DisplayName("توضیحات")]
        public string Description { get; set; }

        [DisplayName("تاریخ فاکتور")]
        public DateTime? InvoiceDate { get; set; }

        [DisplayName("شماره فاکتور")]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Starts as an empty list, so a request that omits items fails the NotEmpty rule with the
        /// PermissionItemsCanNotBeEmpty message.
        /// </summary>
        public List<DatabaseInfoPermissionItemDto> DatabaseInfoPermissionItems { get; set; } = new();
    }

    public class CreateDatabaseInfoPermissionResponse
    {
        /// <summary>
        /// Wraps the Guid of the created permission row.
        /// </summary>
        public CreateDatabaseInfoPermissionResponse(Guid id)
        {
            this.Id = id;
        }
        public Guid Id { get; set; }
    }

    public class CreateDatabaseInfoPermissionValidator : AbstractValidator<CreateDatabaseInfoPermissionRequest>
    {
        public CreateDatabaseInfoPermissionValidator()
        {

			// FluentValidation's NotEmpty treats the default value as empty, so this rejects
			// Guid.Empty, which the Required attribute above lets through.
			RuleFor(x => x.DatabaseInfoId).NotEmpty();
            RuleFor(x => x.DatabaseInfoPermissionItems).NotEmpty()
                .WithMessage(Localizer.LicenseManagement.Messages.PermissionItemsCanNotBeEmpty)
                .Must(items => items.HasValidItemTypes())
                .WithMessage(Localizer.LicenseManagement.Messages.InvalidPermissionItemType)
                .Must(items => items.ContainsItemsOfUniqueTypes())
                .WithMessage(Localizer.LicenseManagement.Messages.PermissionItemsContainsItemsOfTheSameType);
        }

    }
}
