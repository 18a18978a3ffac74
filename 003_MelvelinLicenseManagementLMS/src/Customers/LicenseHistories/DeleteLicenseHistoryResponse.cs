/*
 * Returns the Guid of the removed license history entry.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class DeleteLicenseHistoryResponse
{
    public DeleteLicenseHistoryResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
