/*
 * Message marked as an integration event that carries only a database record's Guid.
 */
using Melvelin.Shared.Server.Domain.Attributes;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{
    [IntegrationEvent]
    public class DatabaseDeletedEvent
    {
        public Guid Id { get; set; }
    }
}
