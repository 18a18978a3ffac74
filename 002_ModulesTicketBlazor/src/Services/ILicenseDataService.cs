/*
 * Fetches a customer's license as a raw HTTP response for download.
 */
namespace Modules.Ticket.Blazor.Services
{
    public interface ILicenseDataService
    {
        Task<HttpResponseMessage> DownloadLicence(Guid customerId);
    }
}
