/*
 * Returns the Guid of the newly stored license history entry.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class CreateLicenseHistoryResponse
{
    public CreateLicenseHistoryResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
