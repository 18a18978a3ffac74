/*
 * Request to copy an existing database record a given number of times under a new owner title,
 * with a validator for owner and quantity.
 */
using FluentValidation;
using Melvelin.Shared.Localizing;
using Melvelin.Shared.Models;
using System.ComponentModel;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{

    public class DuplicateDatabaseInfoRequest : RequestBase
    {
        public DuplicateDatabaseInfoRequest() : base("/api/lms/database-info/duplicate", "database-info") { }

        [DisplayName("شناسه دیتابیس")]
        public Guid Id { get; set; }

        [DisplayName("مالک")]
        public string OwnerTitle { get; set; }

        /// <summary>
        /// Count of copies to make; only values above zero pass validation.
        /// </summary>
        [DisplayName("تعداد")]
        public int Quantity { get; set; }
    }


    public class DuplicateDatabaseInfoValidator : AbstractValidator<DuplicateDatabaseInfoRequest>
    {
        public DuplicateDatabaseInfoValidator()
        {
            // Blank or whitespace-only owner titles fail, as FluentValidation's NotEmpty does for
            // strings.
            RuleFor(x => x.OwnerTitle).NotEmpty()
                .WithMessage(Localizer.LicenseManagement.Messages.DatabaseOwnerTitleCanNotBeEmpty);

            // Quantity 0 or -3 fails with the localized message; 1 and above pass.
            RuleFor(x => x.Quantity)
                .GreaterThan(0)
                .WithMessage(Localizer.LicenseManagement.Messages.QuantityMustBeNonZeroPositive);
        }
    }
}
