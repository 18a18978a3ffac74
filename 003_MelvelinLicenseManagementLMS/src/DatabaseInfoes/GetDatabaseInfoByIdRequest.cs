/*
 * GET request naming one database record by Guid for the get-by-id route.
 */
using FluentValidation;
using Melvelin.Shared.Models;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{
    public class GetDatabaseInfoByIdRequest : RequestBase
    {
        public GetDatabaseInfoByIdRequest() : base("/api/lms/database-info/get-by-id", "database-info", HttpMethod.Get) { }

        public Guid Id { get; set; }
    }
}
