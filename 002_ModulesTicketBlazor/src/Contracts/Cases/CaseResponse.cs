namespace Modules.Ticket.Cases;

/// <summary>
/// One message of a ticket, with the names of its sender and of the user it was referred to.
/// </summary>
public class CaseResponse
{
    public Guid Id { get; set; }
    public Guid TicketId { get; set; }
    public Guid? CreatorId { get; set; }
    public string CreatorUser { get; set; }
    public string ReferralUser { get; set; }
    public string Description { get; set; }
    public string Task { get; set; }
    public int Status { get; set; }
    public DateTime CreationTime { get; set; }
    public IEnumerable<string> RolesTitle { get; set; }
}
