/*
 * Sends ticket requests to the backend through the shared IHttpClientService and returns the typed
 * response from each SendAsync call. Beyond create, read, update, delete and paging, it changes a
 * ticket's status, lists a ticket's attachments and lists referred tickets. Every method passes
 * its request unchanged and lets client exceptions reach the caller.
 */
using Modules.Ticket.Tickets;
using Melvelin.Shared.Interfaces;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class TicketService : ITicketService
{
    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;

    /// <summary>
    /// Registers the shared ConsumerHandler on the client service before any request goes out.
    /// </summary>
    public TicketService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }

    #region Common Methods
    /// <summary>
    /// A status change is sent as a request of its own and returns a TicketResponse, like the other
    /// single-ticket calls.
    /// </summary>
    public async Task<TicketResponse> ChangeStatus(ChangeTicketStatusRequest request)
    {
        return await _httpClientService.SendAsync<TicketResponse>(request);
    }

    public async Task<TicketResponse> CreateAsync(CreateTicketRequest request)
    {
        return await _httpClientService.SendAsync<TicketResponse>(request);
    }

    public async Task<TicketResponse> DeleteAsync(DeleteTicketRequest request)
    {
        return await _httpClientService.SendAsync<TicketResponse>(request);
    }

    public async Task<TicketResponse> GetAsync(GetTicketByIdRequest request)
    {
        return await _httpClientService.SendAsync<TicketResponse>(request);
    }

    public async Task<GetTicketPaginatedReponse> GetPaginatedAsync(GetTicketPaginatedRequest request)
    {
        return await _httpClientService.SendAsync<GetTicketPaginatedReponse>(request);
    }

    /// <summary>
    /// Attachments come back as the file-storing GetBlobPaginatedResponse, the same type
    /// FileStoringService returns for blob listings.
    /// </summary>
    public async Task<Melvelin.Shared.FileStoring.AbpBlobs.GetBlobPaginatedResponse> GetTicketAttachmentsPaginatedAsync(GetTicketAttachmentsRequest request)
    {
        return await _httpClientService.SendAsync<Melvelin.Shared.FileStoring.AbpBlobs.GetBlobPaginatedResponse>(request);
    }
    public async Task<TicketResponse> UpdateAsync(UpdateTicketRequest request)
    {
        return await _httpClientService.SendAsync<TicketResponse>(request);
    }

    /// <summary>
    /// Referred tickets share GetTicketPaginatedReponse with GetPaginatedAsync, so both lists have
    /// one result shape.
    /// </summary>
    public async Task<GetTicketPaginatedReponse> GetReferrTicketPaginatedAsync(GetReferrTicketPaginatedRequest request)
    {
        return await _httpClientService.SendAsync<GetTicketPaginatedReponse>(request);
    }
    #endregion

}
