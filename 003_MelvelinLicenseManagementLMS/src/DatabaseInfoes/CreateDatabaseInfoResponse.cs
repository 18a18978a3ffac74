/*
 * Carries the Guid id assigned to a newly created database record.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes;

public class CreateDatabaseInfoResponse
{
    public CreateDatabaseInfoResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
