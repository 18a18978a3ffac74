/*
 * Data shape with a Guid Id, an int EnumId and a Title; all virtual.
 */
namespace Modules.Ticket.Blazor.Models.BaseInfo;

public class BaseInfo
{
    public virtual Guid Id { get; set; }

    public virtual int EnumId { get; set; }

    public virtual string Title { get; set; }
}
