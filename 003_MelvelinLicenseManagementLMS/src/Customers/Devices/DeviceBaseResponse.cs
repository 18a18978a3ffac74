/*
 * One device row in responses. It holds the owning CustomerId, the hardware DeviceId string, an
 * optional note, and the record's Guid Id from ABP's EntityDto<Guid>.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Customers.Devices;

public class DeviceBaseResponse : EntityDto<Guid>
{
    public DeviceBaseResponse()
    {
    }

    [DisplayName("شناسه مشتری")]
    [Required]
    public Guid CustomerId { get; set; }

    [DisplayName("شناسه سخت افزار")]
    [Required]
    public string DeviceId { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }
}
