namespace Modules.Ticket.Blazor.Models.Ticket;

/// <summary>
/// One page of items; TotalCount counts every match.
/// </summary>
public class PaginationResponse<T>
{
    public List<T> Items { get; set; } = [];
    public long TotalCount { get; set; }
}
