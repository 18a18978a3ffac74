/*
 * Request for registering a hardware device id under a customer; the base constructor sets the
 * device route.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.Customers.Devices;

public class CreateDeviceRequest : RequestBase
{
    public CreateDeviceRequest() : base("/api/lms/customer/device", "customer")
    {
    }
    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }

    /// <summary>
    /// A string, not a Guid, and the validator also rejects whitespace-only values.
    /// </summary>
    [DisplayName("شناسه سخت افزار")]
    [Required]
    public string DeviceId { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }

}
