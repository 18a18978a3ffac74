/*
 * One page of tickets with a total count; Items starts empty.
 */
namespace Modules.Ticket.Tickets;

public class GetTicketPaginatedReponse
{
    public List<TicketResponse> Items { get; set; } = [];
    public long TotalCount { get; set; }
}
