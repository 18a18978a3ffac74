/*
 * Read model for one permission set on a database record, with audit fields from ABP's
 * AuditedEntityDto. It holds invoice details, resolved users and the item list, plus the same
 * purchase-flag lists and strings as DatabaseInfoBaseResponse.
 */
using Melvelin.LicenseManagement.LMS.DatabaseInfoes;
using Melvelin.Shared.Auth.Users;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions
{
    public class DatabaseInfoPermissionBaseResponse : AuditedEntityDto<Guid>
    {

        [Required]
        [DisplayName("شناسه دیتابیس")]
        public Guid DatabaseInfoId { get; set; }

        [DisplayName("توضیحات")]
        public string Description { get; set; }

        [DisplayName("تاریخ فاکتور")]
        public DateTime? InvoiceDate { get; set; }

        [DisplayName("شماره فاکتور")]
        public string InvoiceNumber { get; set; }

        public UserResponse Creator { get; set; }

        public UserResponse LastModifier { get; set; }

        /// <summary>
        /// DatabaseInfoBaseResponse also holds a DatabaseInfoPermissions collection, so the two
        /// response types refer to each other.
        /// </summary>
        public DatabaseInfoBaseResponse DatabaseInfo { get; set; }
        /// <summary>
        /// No initializer; null unless filled.
        /// </summary>
        public IEnumerable<DatabaseInfoPermissionItemDto> DatabaseInfoPermissionItems { get; set; }
        public ICollection<SystemResponse> TypeSystems { get; set; }
        public ICollection<SystemResponse> SpecialSystems { get; set; }
        public ICollection<SystemResponse> PluginSystems { get; set; }
        public string TraceLevel { get; set; }
        public string NumberOfMarketers { get; set; }
        public string TaxMemory { get; set; }
        public string SupportDate { get; set; }
    }
}
