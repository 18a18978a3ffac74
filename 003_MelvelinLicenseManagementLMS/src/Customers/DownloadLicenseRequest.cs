/*
 * Asks for a customer's license download with HTTP GET on the download-license route, keyed by
 * CustomerId.
 */
using Melvelin.Shared.Models;
using System;
using System.ComponentModel;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class DownloadLicenseRequest : RequestBase
{
    public DownloadLicenseRequest() : base("/api/lms/customer/download-license", "customer", HttpMethod.Get)
    {
    }



    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }
}
