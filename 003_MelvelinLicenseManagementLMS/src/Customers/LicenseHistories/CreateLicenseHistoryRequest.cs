/*
 * Request body for storing a license history entry for a customer on the license-history route.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;

public class CreateLicenseHistoryRequest : RequestBase
{
    public CreateLicenseHistoryRequest() : base("/api/lms/customer/license-history", "customer")
    {
    }

    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }

    /// <summary>
    /// AllowEmptyStrings = false makes an empty or whitespace-only string fail Required, not just
    /// null.
    /// </summary>
    [DisplayName("اطلاعات مجوز")]
    [Required(AllowEmptyStrings = false)]
    public string LicenseData { get; set; }

}
