namespace Modules.Ticket.Cases;

/// <summary>
/// A page of a ticket's cases grouped by day; TotalCount counts the days.
/// </summary>
public class GetCaseGroupedResponse
{
    public IEnumerable<GetCaseListResponse> Items { get; set; }
    public long TotalCount { get; set; }
}
