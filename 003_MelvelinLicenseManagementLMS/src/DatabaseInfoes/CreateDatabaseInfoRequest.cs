/*
 * Request model for creating a database record for a customer, sent to the database-info route;
 * the create response returns the new record's Guid id. It carries status and version-type enums,
 * invoice and support dates, a lock number and a list of permission items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes;

public class CreateDatabaseInfoRequest : RequestBase
{
    public CreateDatabaseInfoRequest() : base(
        route: "/api/lms/database-info",
        productUniqueName: "database-info"
    )
    {
    }

    /// <summary>
    /// Because Guid is a value type, [Required] here is met even by Guid.Empty, since the value is
    /// never null.
    /// </summary>
    [Required]
    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }

    [DisplayName("شخص استفاده کننده دیتابیس")]
    public string? OwnerTitle { get; set; }

    [Required]
    [DisplayName("شناسه وضعیت")]
    public DatabaseInfoStatuses StatusEnumerationId { get; set; }

    [Required]
    [DisplayName("شناسه نوع نسخه")]
    public DatabaseVersionTypeStatuses VersionTypeEnumerationId { get; set; }

    [DisplayName("توضیحات")]
    public string Description { get; set; }

    [DisplayName("تاریخ فاکتور")]
    public DateTime? InvoiceDate { get; set; }

    [DisplayName("شماره فاکتور")]
    public string? InvoiceNumber { get; set; }

    [DisplayName("تاریخ پشتیبانی")]
    public DateTime? SupportDate { get; set; }

    [DisplayName("شماره قفل")]
    public string LockNumber { get; set; }

    /// <summary>
    /// Starts as an empty list, so a request built without items sends an empty list rather than
    /// null.
    /// </summary>
    [DisplayName("لیست مجوز")]
    public List<DatabaseInfoPermissionItemDto> DatabaseInfoPermissionItems { get; set; } = [];
}
