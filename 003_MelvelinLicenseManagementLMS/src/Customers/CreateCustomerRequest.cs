/*
 * Request body for creating a customer. Only Title is required; the phone, email, agent title,
 * address and note fields are optional strings.
 */
using Melvelin.Shared.Models;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class CreateCustomerRequest : RequestBase
{
    public CreateCustomerRequest() : base("/api/lms/customer", "customer")
    {


    }
    /// <summary>
    /// Required here and NotEmpty in CreateCustomerValidator, so the validator also fails a
    /// whitespace-only title.
    /// </summary>
    [DisplayName("عنوان")]
    [Required()]
    public string Title { get; set; }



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
}
