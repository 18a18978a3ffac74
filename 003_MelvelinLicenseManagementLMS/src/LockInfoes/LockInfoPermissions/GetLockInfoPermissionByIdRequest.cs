/*
 * Fetches one lock permission record by its Guid Id with HTTP GET under the lock-info product.
 */
using System;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.LockInfoes.LockInfoPermissions;

public class GetLockInfoPermissionByIdRequest : RequestBase
{
    public GetLockInfoPermissionByIdRequest() : base(
        route: "/api/lms/lock-info/lock-info-permission/get-by-id",
        productUniqueName: "lock-info",
        method: System.Net.Http.HttpMethod.Get
    )
    {
    }
    public Guid Id { get; set; }
}
