/*
 * Client contract for tickets: create, update, delete and fetch, a status change, paged listings
 * of tickets and referred tickets, and a paged list of attachments.
 */
using Melvelin.Shared.FileStoring.AbpBlobs;
using Modules.Ticket.Tickets;



namespace Modules.Ticket.Blazor.Services;

public interface ITicketService
{
    Task<TicketResponse> CreateAsync(CreateTicketRequest request);
    Task<TicketResponse> UpdateAsync(UpdateTicketRequest request);
    Task<TicketResponse> DeleteAsync(DeleteTicketRequest request);
    Task<TicketResponse> GetAsync(GetTicketByIdRequest request);
    Task<TicketResponse> ChangeStatus(ChangeTicketStatusRequest request);
    Task<GetTicketPaginatedReponse> GetPaginatedAsync(GetTicketPaginatedRequest request);
    /// <summary>
    /// Attachments come back as blob pages, the same response type the file-storing service
    /// returns.
    /// </summary>
    Task<GetBlobPaginatedResponse> GetTicketAttachmentsPaginatedAsync(GetTicketAttachmentsRequest request);
    Task<GetTicketPaginatedReponse> GetReferrTicketPaginatedAsync(GetReferrTicketPaginatedRequest request);
}
