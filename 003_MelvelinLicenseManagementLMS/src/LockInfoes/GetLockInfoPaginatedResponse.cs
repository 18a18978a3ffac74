/*
 * Defines the paged lock list result and the per-lock item it holds, with customer, export,
 * status, type, permission and audit fields.
 */
using Melvelin.Shared.Auth.Users;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.LockInfoes;

public class GetLockInfoPaginatedResponse : PagedResultDto<LockInfoBaseResponse>
{
}

public class LockInfoBaseResponse : AuditedEntityDto<Guid>
{
    /// <summary>
    /// Starts as an empty array, so it can be enumerated without a null check unless it is set to
    /// null.
    /// </summary>
    public IEnumerable<LockInfoPermissionBaseResponse> LockInfoPermissions { get; set; } = Array.Empty<LockInfoPermissionBaseResponse>();

    [DisplayName("شناسه مشتری")]
    public Guid? CustomerId { get; set; }

    [DisplayName("مالک قفل")]
    public string? CustomerTitle { get; set; }

    [DisplayName("توضیحات مالک")]
    public string? CustomerDescription { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

    [DisplayName("زمان صدور")]
    public DateTime? ExportTime { get; set; }

    [DisplayName("شماره قفل")]
    public string? Number { get; set; }

    [DisplayName("رشته جستجو")]
    public string? SearchTerm { get; set; }

    [DisplayName("سریال قفل")]
    public string? Serial { get; set; }

    /// <summary>
    /// Held as a plain int here, unlike the LockInfoStatuses enum in ChangeLockInfoStatusRequest,
    /// and [Required] on an int never fails.
    /// </summary>
    [Required]
    [DisplayName("شناسه وضعیت")]
    public int StatusEnumerationId { get; set; }

    [Required]
    [DisplayName("شناسه نوع قفل")]
    public LockInfoTypes TypeEnumerationId { get; set; }

    public string? ExporterName { get; set; }

    public UserResponse Creator { get; set; }
    public UserResponse LastModifier { get; set; }

    /// <summary>
    /// Values are unsigned, and null means not set.
    /// </summary>
    [Description("تعداد کاربران")]
    public uint? NumberOfUsers { get; set; }    
    
    [Description("تاریخ اعتبار")]
    public DateTime? ValidityDate { get; set; }

    /// <summary>
    /// A plain non-nullable int, so it reads 0 when not set.
    /// </summary>
    [Description("دیتابیس های مرتبط")]
    public int NumberOfRelevantDatabases { get; set; }
}
