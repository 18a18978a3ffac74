/*
 * Ticket update request sent with HTTP PUT, declaring no fields itself.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Tickets;

public class UpdateTicketRequest : RequestBase
{
    public UpdateTicketRequest() : base("/api/ticket/Ticketing", "/api/ticket/Ticketing", HttpMethod.Put)
    {
    }
}
