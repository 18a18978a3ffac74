using Melvelin.Shared.Models;

namespace Modules.Ticket.Tickets;

/// <summary>
/// A page of the files of a ticket and of all its cases.
/// </summary>
public class GetTicketAttachmentsRequest : PagedAndSortedRequestBase
{
    public GetTicketAttachmentsRequest() : base("/api/ticket/Ticketing/Attachments", "/api/ticket/Ticketing")
    {
    }

    public Guid TicketId { get; set; }
}
