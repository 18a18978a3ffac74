using Melvelin.Shared.Models;
using System;
using System.ComponentModel;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers;

/// <summary>
/// Asks for the most recent note on one customer. CustomerId has no validator.
/// </summary>
public class GetCustomerLatestNoteRequest : RequestBase
{
    public GetCustomerLatestNoteRequest() : base("/api/lms/customer/get-latest-note", "customer", HttpMethod.Get)
    {
    }

    public Guid CustomerId { get; set; }

}
/// <summary>
/// All fields are nullable, so a customer with no note can still yield an empty response.
/// </summary>
public class GetCustomerLatestNoteResponse
{
    [DisplayName("توضیحات")]
    public string? Description { get; set; }

    [DisplayName("نام کاربر")]
    public string? UserFullName { get; set; }

    public DateTime? Date { get; set; }

}
