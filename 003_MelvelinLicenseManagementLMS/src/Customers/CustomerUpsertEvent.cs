/*
 * Integration event carrying a customer's Id, Title and status, without contact fields or nested
 * data.
 */
using Melvelin.Shared.Server.Domain.Attributes;
using System;

namespace Melvelin.LicenseManagement.LMS.Customers
{
    [IntegrationEvent]
    public class CustomerUpsertEvent
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public CustomerStatuses StatusEnumerationId { get; set; }
    }
}
