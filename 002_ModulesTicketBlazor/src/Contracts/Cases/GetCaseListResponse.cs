namespace Modules.Ticket.Cases;

/// <summary>
/// The cases of one day.
/// </summary>
public class GetCaseListResponse
{
    public DateTime Date { get; set; }
    public IEnumerable<CaseResponse> Items { get; set; }
}
