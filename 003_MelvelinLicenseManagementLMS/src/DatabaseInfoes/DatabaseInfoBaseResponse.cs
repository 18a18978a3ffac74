/*
 * Read model for one database record. ABP's AuditedEntityDto supplies Id plus creation and
 * modification times and user ids. It adds the customer, owner, status, version type, lock
 * entries, permission rows and resolved creator and modifier users. Three SystemResponse lists
 * report purchase flags per permission item.
 */
using Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions;
using Melvelin.LicenseManagement.LMS.LockInfoes;
using Melvelin.Shared.Auth.Users;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes
{
    public class DatabaseInfoBaseResponse : AuditedEntityDto<Guid>
    {

        /// <summary>
        /// Starts as an empty array, so a response built without lock data holds an empty list
        /// rather than null.
        /// </summary>
        public IEnumerable<LockInfoBaseResponse> LockInfoes { get; set; } = System.Array.Empty<LockInfoBaseResponse>();

        /// <summary>
        /// Data-annotation Required never fails on a non-nullable Guid, so Guid.Empty still passes
        /// this check.
        /// </summary>
        [Required]
        [DisplayName("شناسه مشتری")]
        public Guid CustomerId { get; set; }

        /// <summary>
        /// No initializer, so this stays null unless the producer fills it.
        /// </summary>
        public IEnumerable<DatabaseInfoPermissionBaseResponse>
            DatabaseInfoPermissions
        { get; set; }

        [DisplayName("شخص استفاده کننده دیتابیس")]
        public string OwnerTitle { get; set; }

        public DatabaseVersionTypeStatuses VersionTypeEnumerationId { get; set; }

        [DisplayName("شناسه وضعیت")]
        public DatabaseInfoStatuses StatusEnumerationId { get; set; }

        [DisplayName("رشته جستجو")]
        public string SearchTerm { get; set; }
        public UserResponse Creator { get; set; }
        public UserResponse LastModifier { get; set; }
        /// <summary>
        /// Each entry pairs a permission item kind with whether it was bought; this list,
        /// SpecialSystems and PluginSystems share that shape.
        /// </summary>
        public ICollection<SystemResponse> TypeSystems { get; set; }
        public ICollection<SystemResponse> SpecialSystems { get; set; }
        public ICollection<SystemResponse> PluginSystems { get; set; }
        public string TraceLevel { get; set; }
        public string NumberOfMarketers { get; set; }
        public string TaxMemory { get; set; }
        public string SupportDate { get; set; }
    }

    /// <summary>
    /// One row of a system list: which permission item it is and the Purchased flag.
    /// </summary>
    public class SystemResponse
    {
        public DatabaseInfoPermissionItemStatuses SystemId { get; set; }
        public bool Purchased { get; set; }
    }

}
