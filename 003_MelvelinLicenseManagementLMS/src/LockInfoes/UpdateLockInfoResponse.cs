/*
 * Holds the Guid id of the updated lock record.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class UpdateLockInfoResponse
{
    public UpdateLockInfoResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
