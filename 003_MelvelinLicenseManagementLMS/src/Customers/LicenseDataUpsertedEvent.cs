/*
 * Integration event pairing a customer id with its license data string. Its one constructor
 * requires both, so instances are built fully populated.
 */
using Melvelin.Shared.Server.Domain.Attributes;
using System;

namespace Melvelin.LicenseManagement.LMS.Customers
{
    [IntegrationEvent]
    public class LicenseDataUpsertedEvent
    {
        public LicenseDataUpsertedEvent(Guid customerId,  string licenseData)
        {
            CustomerId = customerId;
            LicenseData = licenseData;
        }

        public Guid CustomerId { get; set; }
        public string LicenseData { get; set; }
    }
}
