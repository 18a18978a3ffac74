using FluentValidation;
using Melvelin.Shared.Models;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers
{

    /// <summary>
    /// No validator is defined here, so an empty customer id or an undefined status value is not
    /// rejected by this contract.
    /// </summary>
    public class ChangeCustomerStatusRequest : RequestBase
    {
        public ChangeCustomerStatusRequest() : base("/api/lms/customer/change-status", "customer", HttpMethod.Put) { }

        public Guid CustomerId { get; set; }
        public CustomerStatuses Status { get; set; }
    }

}
