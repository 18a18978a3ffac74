/*
 * Defines a GET request to the export-permission route that carries no fields and has no
 * validator.
 */
using Melvelin.Shared.Models;
using System.ComponentModel.DataAnnotations;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class EnsureExportPermissionRequest: RequestBase
{
    public EnsureExportPermissionRequest() : base("/api/lms/lock-info/ensure-export-permission", "lock-info", method: System.Net.Http.HttpMethod.Get)
    {

    }
}
