/*
 * Shared read shape for a lock permission record, used by the get-by-id and paginated replies.
 * AuditedEntityDto<Guid> supplies the Guid Id plus creation and modification times and user ids;
 * Creator and LastModifier carry the matching user details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Melvelin.LicenseManagement.LMS.DatabaseInfoes;
using Melvelin.Shared.Auth.Users;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class LockInfoPermissionBaseResponse : AuditedEntityDto<Guid>
{
    /// <summary>
    /// Defaults to an empty sequence, so the property is non-null when a reply has no items.
    /// </summary>
    public IEnumerable<LockInfoPermissionItemDto> LockInfoPermissionItems { get; set; } = [];

    [DisplayName("توضیحات")]
    public string Description { get; set; }

    [DisplayName("تاریخ فاکتور")]
    public DateTime? InvoiceDate { get; set; }

    [DisplayName("شماره فاکتور")]
    public string InvoiceNumber { get; set; }

    [Required]
    [DisplayName("شناسه قفل")]
    public Guid LockInfoId { get; set; }
    
    
    public UserResponse Creator { get; set; }
    public UserResponse LastModifier { get; set; }
}

public class LockInfoPermissionItemDto
{
    [Required]
    [DisplayName("شناسه مجوز قفل")]
    public LockInfoPermissionItemStatuses ItemEnumerationId { get; set; }

    [Required]
    [DisplayName("مقدار آیتم")]
    public string ItemValue { get; set; }
}
