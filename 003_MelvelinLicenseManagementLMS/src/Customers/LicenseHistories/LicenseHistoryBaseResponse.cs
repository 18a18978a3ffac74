/*
 * License history row holding the owning CustomerId and the audit times and user ids from ABP's
 * AuditedEntityDto<Guid>. Its Creator and LastModifier user details stay null unless set.
 */
using Melvelin.Shared.Auth.Users;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class LicenseHistoryBaseResponse : AuditedEntityDto<Guid>
{
    public LicenseHistoryBaseResponse()
    {
    }


    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }
    public UserResponse Creator { get; set; }
    public UserResponse LastModifier { get; set; }

}
