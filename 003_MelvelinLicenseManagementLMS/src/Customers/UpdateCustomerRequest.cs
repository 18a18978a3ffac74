/*
 * Request body for editing a customer with HTTP PUT. Id picks the record and the other fields hold
 * its new values, including Enabled but no status field.
 */
using Melvelin.Shared.Models;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class UpdateCustomerRequest : RequestBase
{
    public UpdateCustomerRequest() : base("/api/lms/customer", "customer", HttpMethod.Put)
    {
    }
    /// <summary>
    /// Checked by UpdateCustomerValidator, which fails Guid.Empty.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Title must be 2..500 characters by annotation, and not whitespace-only by the validator.
    /// </summary>
    [DisplayName("عنوان")]
    [Required]
    [MaxLength(500, ErrorMessage = "Title must be 500 characters or less")]
    [MinLength(2)]
    public string Title { get; set; }


    [DisplayName("رشته جستجو")]
    public string? SearchTerm { get; set; } = "this is not null";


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





    /// <summary>
    /// A plain bool, so it is false unless set.
    /// </summary>
    [DisplayName("وضعیت فعال بودن")]
    public bool Enabled { get; set; }

   
}
