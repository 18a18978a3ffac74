/*
 * Defines the paged note result and the note item it holds, with customer, text, and creator and
 * modifier user fields.
 */
using Melvelin.Shared.Auth.Users;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Notes;

public class GetNotePaginatedResponse : PagedResultDto<NoteBaseResponse>
{
}

public class NoteBaseResponse : AuditedEntityDto<Guid>
{
    /// <summary>
    /// [Required] never fails on a Guid, since a value type is never null.
    /// </summary>
    [Required]
    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

    [DisplayName("رشته جستجو")]
    public string? SearchTerm { get; set; }

    public UserResponse Creator { get; set; }
    public UserResponse LastModifier { get; set; }
}
