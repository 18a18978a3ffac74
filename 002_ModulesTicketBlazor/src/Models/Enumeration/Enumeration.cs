/*
 * Enumeration fields are virtual, so a request type such as CreateEnumerationRequest can override
 * them.
 */
namespace Modules.Ticket.Blazor.Models.Enumeration;

public class Enumeration
{
    public virtual int Id { get; set; }

    public virtual string Title { get; set; }

    public virtual string Cluster { get; set; }

    public virtual string? Description { get; set; }
}
