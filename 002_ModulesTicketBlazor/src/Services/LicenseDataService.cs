/*
 * Downloads a customer's license as a raw HttpResponseMessage, using the underlying HttpClient
 * instead of SendAsync.
 */
using Melvelin.LicenseManagement.LMS.Customers;
using Melvelin.Shared.Net.Http;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class LicenseDataService : ILicenseDataService
{
    private readonly IHttpClientService _httpClient;

    public LicenseDataService(IHttpClientService httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<HttpResponseMessage> DownloadLicence(Guid customerId)
    {
        // The request object is built only to read its Route, and CustomerId is appended to the
        // query string by hand.
        var request = new DownloadLicenseRequest { 
            CustomerId = customerId,
        };
        var httpclient = _httpClient.GetHttpClient();
        // ResponseHeadersRead returns once the headers arrive, so the caller can stream the body.
        // The caller owns the response and must check its status.
        return await httpclient.GetAsync($"{request.Route}?CustomerId={customerId.ToString()}", HttpCompletionOption.ResponseHeadersRead);
    }
}
