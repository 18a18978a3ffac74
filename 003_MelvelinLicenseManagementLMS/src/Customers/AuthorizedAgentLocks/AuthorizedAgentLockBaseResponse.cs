/*
 * Carries one authorized-agent lock link back to callers. It holds the customer id, the lock id,
 * an optional note and lock number, and the Id inherited from ABP's EntityDto<Guid>.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class AuthorizedAgentLockBaseResponse : EntityDto<Guid>
{
    public AuthorizedAgentLockBaseResponse()
    {
    }

    [DisplayName("شناسه مشتری")]
    [Required]
    public Guid AuthorizedAgentCustomerId { get; set; }

    [DisplayName("شناسه قفل")]
    [Required]
    public Guid LockInfoId { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }
    
    
    [DisplayName("شماره قفل")]
    public string? Number { get; set; }
}
