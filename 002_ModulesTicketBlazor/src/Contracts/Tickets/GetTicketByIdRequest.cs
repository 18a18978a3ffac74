/*
 * Fetches one ticket by Id; as a GET, Id goes in the query string.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Tickets;

public class GetTicketByIdRequest : RequestBase
{
    public GetTicketByIdRequest() : base("/api/ticket/Ticketing/Get-By-Id/", "/api/ticket/Ticketing", HttpMethod.Get)
    {
    }

    public Guid Id { get; set; }
}
