using Melvelin.Shared.Auth.Users;
using Modules.Ticket.Cases;
using Modules.Ticket.Licenses;

namespace Modules.Ticket.Tickets;

/// <summary>
/// A ticket with its licence, its cases and the last of them; the base infos come as their titles.
/// </summary>
public class TicketResponse
{
    public Guid Id { get; set; }
    public string Code { get; set; }
    public string CodeTitle { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string OwnerName { get; set; }
    public DateTime CreationTime { get; set; }
    public int Status { get; set; }
    public string DepartmentBaseInfo { get; set; }
    public string SystemTypeBaseInfo { get; set; }
    public string TypeBaseInfo { get; set; }
    public int TicketAttachments { get; set; }
    public LicenseResponse License { get; set; } = new();
    public CaseResponse LastCase { get; set; } = new();
    public UserResponse LastReferal { get; set; }
    public List<CaseResponse> Cases { get; set; }
}
