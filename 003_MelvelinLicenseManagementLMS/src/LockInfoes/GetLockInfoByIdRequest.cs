using Melvelin.Shared.Models;
using System;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class GetLockInfoByIdRequest : RequestBase
{
    /// <summary>
    /// It has no validator, so Guid.Empty is not rejected.
    /// </summary>
    public GetLockInfoByIdRequest() : base("/api/lms/lock-info/get-by-id", "lock-info", method: System.Net.Http.HttpMethod.Get)
    {

    }

    public Guid Id { get; set; }
}
