/*
 * GET request on the send-to-Ticketting route that adds no fields beyond those in RequestBase.
 */
using Melvelin.Shared.Models;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Customers;

public class SendToTickettingRequest : RequestBase
{
    public SendToTickettingRequest() : base("/api/lms/customer/send-to-Ticketting", "customer", HttpMethod.Get)
    {
    }


}
