using Melvelin.Shared.Models;

namespace Modules.Ticket.Tickets;

/// <summary>
/// PUT; Id also goes into the query string.
/// </summary>
public class ChangeTicketStatusRequest : RequestBase
{
    public ChangeTicketStatusRequest() : base("/api/ticket/Ticketing/Change-Status", "/api/ticket/Ticketing", HttpMethod.Put)
    {
    }

    public override string QueryParamsRoute => "Id";

    public Guid Id { get; set; }
    public TicketStatuses Status { get; set; }
}
