/*
 * Request to delete a database record by Guid with HTTP DELETE, a response echoing the id, and a
 * validator requiring that id.
 */
using FluentValidation;
using Melvelin.Shared.Models;
using System.Net.Http;
namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{

    public class DeleteDatabaseInfoRequest : RequestBase
    {
        public DeleteDatabaseInfoRequest() : base("/api/lms/database-info", "database-info", HttpMethod.Delete) { }

        public Guid Id { get; set; }
    }

    public class DeleteDatabaseInfoResponse
    {
        public DeleteDatabaseInfoResponse(Guid id) => this.Id = id;

        public Guid Id { get; set; }
    }

    public class DeleteDatabaseInfoValidator : AbstractValidator<DeleteDatabaseInfoRequest>
    {
        public DeleteDatabaseInfoValidator()
        {

			// Rejects Guid.Empty because NotEmpty compares against the type's default.
			RuleFor(x => x.Id).NotEmpty();

		}
    }
}
