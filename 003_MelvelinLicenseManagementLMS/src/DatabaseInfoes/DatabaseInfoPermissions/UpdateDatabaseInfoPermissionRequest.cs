/*
 * Request, response and validator for editing a permission row's description and invoice details
 * with HTTP PUT. The request carries no item list, so items cannot be changed through it. The
 * validator checks only the id.
 */
using FluentValidation;
using Melvelin.Shared.Models;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions
{

    public class UpdateDatabaseInfoPermissionRequest : RequestBase
    {
        public UpdateDatabaseInfoPermissionRequest() : base("/api/lms/database-info/database-info-permission", "database-info", HttpMethod.Put){}


        /// <summary>
        /// Required passes for any non-nullable Guid; the validator below is what rejects
        /// Guid.Empty.
        /// </summary>
        [Required]
        public Guid Id { get; set; }
        [DisplayName("توضیحات")]
        public string Description { get; set; }

        [DisplayName("تاریخ فاکتور")]
        public DateTime? InvoiceDate { get; set; }

        [DisplayName("شماره فاکتور")]
        public string InvoiceNumber { get; set; }
    }

    public class UpdateDatabaseInfoPermissionResponse
    {
        public UpdateDatabaseInfoPermissionResponse(Guid id) => this.Id = id;
        
        public Guid Id { get; set; }
    }

    public class UpdateDatabaseInfoPermissionValidator : AbstractValidator<UpdateDatabaseInfoPermissionRequest>
    {
        public UpdateDatabaseInfoPermissionValidator()
        {

			// NotEmpty fails on Guid.Empty, the default for Guid.
			RuleFor(x => x.Id).NotEmpty();

		}
    }
}
