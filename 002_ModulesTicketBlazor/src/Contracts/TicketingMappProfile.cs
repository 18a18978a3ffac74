using AutoMapper;

namespace Modules.Ticket.Blazor;

/// <summary>
/// The AutoMapper profile of the ticket module; it holds no maps yet.
/// </summary>
public class TicketingMappProfile : Profile
{
}
