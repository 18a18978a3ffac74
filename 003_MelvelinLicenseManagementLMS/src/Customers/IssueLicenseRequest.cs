/*
 * Asks for a license to be issued for one customer, sent with an explicit HTTP POST and keyed by
 * CustomerId.
 */
using Melvelin.Shared.Models;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class IssueLicenseRequest : RequestBase
{
    public IssueLicenseRequest() : base("/api/lms/customer/issue-license", "customer", HttpMethod.Post)
    {
    }

    [DisplayName("شناسه مشتری")]
    public Guid CustomerId { get; set; }
}
