/*
 * GET request naming one database permission row by Guid for the get-by-id route.
 */
using FluentValidation;
using Melvelin.Shared.Models;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions
{
    public class GetDatabaseInfoPermissionByIdRequest : RequestBase
    {
        public GetDatabaseInfoPermissionByIdRequest() : base("/api/lms/database-info/database-info-permission/get-by-id", "database-info", HttpMethod.Get) { }

        public Guid Id { get; set; }
    }
}
