/*
 * Int Id plus nullable fields; SupportDate is text, and Type is object, so any value shape fits.
 */
namespace Modules.Ticket.Blazor.Models.Database;

public class DatabaseInfo
{
    public int Id { get; set; }
    public string? CompanyName { get; set; }
    public string? SupportDate { get; set; }
    public object? Type { get; set; }
    public string? RelatedLock { get; set; }
    public string? Status { get; set; }
}
