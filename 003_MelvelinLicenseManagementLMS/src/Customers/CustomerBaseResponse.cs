/*
 * Full view of a customer returned by lookups and pages. It holds the contact fields, status,
 * enabled flag, and nested locks, databases and license histories. It also carries audit data and
 * the Id inherited from ABP's AuditedEntityDto<Guid>.
 */
using Melvelin.LicenseManagement.LMS.DatabaseInfoes;
using Melvelin.LicenseManagement.LMS.LockInfoes;
using Melvelin.Shared.Auth.Users;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class CustomerBaseResponse : AuditedEntityDto<Guid>
{
    public CustomerBaseResponse()
    {
    }

    /// <summary>
    /// Annotations bound the title to 2..500 characters: a one-letter title fails MinLength, and a
    /// 501-character one fails MaxLength.
    /// </summary>
    [DisplayName("عنوان")]

    [Required]
    [MaxLength(500, ErrorMessage = "Title must be 500 characters or less")]
    [MinLength(2)]
    public string Title { get; set; }


    [DisplayName("رشته جستجو")]
    public string? SearchTerm { get; set; }

    [DisplayName("تلفن")]
    public string? Tel { get; set; }

    [DisplayName("ایمیل")]
    public string? Email { get; set; }

    [DisplayName("عنوان نماینده")]
    public string? AgentTitle { get; set; }

    [DisplayName("آدرس")]
    public string? Address { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

    [Required]
    [DisplayName("شناسه وضعیت")]
    public CustomerStatuses StatusEnumerationId { get; set; }


    [DisplayName("وضعیت فعال بودن")]
    public bool Enabled { get; set; }


    /// <summary>
    /// The three collections start as empty lists, so reading them without any assignment yields no
    /// items instead of null.
    /// </summary>
    public IEnumerable<LockInfoBaseResponse> LockInfoes { get; set; } = new List<LockInfoBaseResponse>();
    public IEnumerable<DatabaseInfoBaseResponse> DatabaseInfoes { get; set; } = new List<DatabaseInfoBaseResponse>();
    public IEnumerable<Customers.LicenseHistories.LicenseHistoryBaseResponse> LicenseHistories { get; set; } = new List<LicenseHistories.LicenseHistoryBaseResponse>();
    /// <summary>
    /// Creator and LastModifier have no default and stay null unless set.
    /// </summary>
    public UserResponse Creator { get; set; }
    public UserResponse LastModifier { get; set; }

}
