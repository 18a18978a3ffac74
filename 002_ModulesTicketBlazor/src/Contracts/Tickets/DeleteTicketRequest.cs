/*
 * Ticket deletion request using HTTP DELETE, with no fields of its own.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Tickets;

public class DeleteTicketRequest : RequestBase
{
    public DeleteTicketRequest() : base("/api/ticket/Ticketing", "/api/ticket/Ticketing", HttpMethod.Delete)
    {
    }
}
