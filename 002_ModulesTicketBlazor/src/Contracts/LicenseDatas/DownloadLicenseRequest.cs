using Melvelin.Shared.Models;

namespace Modules.Ticket.LicenseDatas;

/// <summary>
/// The licence file (zip) of a customer; an empty CustomerId means the signed-in customer.
/// </summary>
public class DownloadLicenseRequest : RequestBase
{
    public DownloadLicenseRequest() : base("/api/lms/customer/download-license", "customer", HttpMethod.Get)
    {
    }

    public Guid CustomerId { get; set; }
}
