/*
 * Integration event carrying only the Id of a deleted customer.
 */
using Melvelin.Shared.Server.Domain.Attributes;
using System;

namespace Melvelin.LicenseManagement.LMS.Customers
{
    [IntegrationEvent]
    public class CustomerDeletedEvent
    {
        public Guid Id { get; set; }


    }
}
