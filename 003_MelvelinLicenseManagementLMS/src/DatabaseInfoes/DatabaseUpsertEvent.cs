/*
 * Integration event carrying a database record's customer, owner, support date, status, version
 * type and lock numbers. SupportDate is a nullable DateTime here, while the read models hold it as
 * a string.
 */
using Melvelin.Shared.Server.Domain.Attributes;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{
    [IntegrationEvent]
    public class DatabaseUpsertEvent
    {
        public Guid Id { get; set; }
        public Guid CustomerId { get; set; }
        public string OwnerTitle { get; set; }
        public DateTime? SupportDate { get; set; }
        public DatabaseInfoStatuses StatusEnumerationId { get; set; }
        public DatabaseVersionTypeStatuses DatabaseVersionType { get; set; }
        public ICollection<string> LockInfoNumbers { get; set; }
    }
}
