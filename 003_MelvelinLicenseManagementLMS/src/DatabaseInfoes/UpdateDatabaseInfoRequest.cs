/*
 * Request to edit a database record's owner title and description with HTTP PUT, a response
 * echoing the id, and a validator for the id.
 */
using FluentValidation;
using Melvelin.Shared.Models;
using System.ComponentModel;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{

    public class UpdateDatabaseInfoRequest : RequestBase
    {
        public UpdateDatabaseInfoRequest() : base("/api/lms/database-info", "database-info", HttpMethod.Put){}


        public Guid Id { get; set; }

        [DisplayName("شخص استفاده کننده دیتابیس")]
        public string OwnerTitle { get; set; }

        [DisplayName("توضیحات")]
        public string Description { get; set; }
    }

    public class UpdateDatabaseInfoResponse
    {
        public UpdateDatabaseInfoResponse(Guid id) => this.Id = id;

        public Guid Id { get; set; }
    }

    public class UpdateDatabaseInfoValidator : AbstractValidator<UpdateDatabaseInfoRequest>
    {
        public UpdateDatabaseInfoValidator()
        {

			// Only the id is checked; NotEmpty rejects Guid.Empty.
			RuleFor(x => x.Id).NotEmpty();

		}
    }
}
