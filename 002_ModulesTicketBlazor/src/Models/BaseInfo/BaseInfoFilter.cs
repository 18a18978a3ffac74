/*
 * Both fields are nullable, so either can be left null.
 */
namespace Modules.Ticket.Blazor.Models.BaseInfo;

public class BaseInfoFilter
{
    public Guid? Id { get; set; }
    public int? EnumId { get; set; }
}
