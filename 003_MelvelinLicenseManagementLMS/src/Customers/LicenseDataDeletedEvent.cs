/*
 * Integration event naming, by CustomerId, the customer whose license data was deleted.
 */
using Melvelin.Shared.Server.Domain.Attributes;
using System;

namespace Melvelin.LicenseManagement.LMS.Customers
{
    [IntegrationEvent]
    public class LicenseDataDeletedEvent
    {
        public Guid CustomerId { get; set; }
    }
}
