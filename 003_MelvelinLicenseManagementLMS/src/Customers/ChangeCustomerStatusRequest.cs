using FluentValidation;
using Melvelin.Shared.Models;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers
{

    /// <summary>
    /// ChangeCustomerStatusRequestValidator rejects an empty customer id and an undefined status
    /// value.
    /// </summary>
    public class ChangeCustomerStatusRequest : RequestBase
    {
        public ChangeCustomerStatusRequest() : base("/api/lms/customer/change-status", "customer", HttpMethod.Put) { }

        public Guid CustomerId { get; set; }
        public CustomerStatuses Status { get; set; }
    }

}
