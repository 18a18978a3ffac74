/*
 * Request to delete one database permission row by Guid with HTTP DELETE, its response echoing the
 * id, and a validator requiring that id.
 */
using FluentValidation;
using Melvelin.Shared.Models;
using System.Net.Http;
namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions
{

    public class DeleteDatabaseInfoPermissionRequest : RequestBase
    {
        public DeleteDatabaseInfoPermissionRequest() : base("/api/lms/database-info/database-info-permission", "database-info", HttpMethod.Delete) { }

        public Guid Id { get; set; }
    }

    public class DeleteDatabaseInfoPermissionResponse
    {
        public DeleteDatabaseInfoPermissionResponse(Guid id) => this.Id = id;

        public Guid Id { get; set; }
    }

    public class DeleteDatabaseInfoPermissionValidator : AbstractValidator<DeleteDatabaseInfoPermissionRequest>
    {
        public DeleteDatabaseInfoPermissionValidator()
        {

			// Rejects Guid.Empty, since NotEmpty compares a value type against its default.
			RuleFor(x => x.Id).NotEmpty();

		}
    }
}
