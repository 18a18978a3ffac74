/*
 * Base-info entry as returned, identical in shape to BaseInfo.
 */
namespace Modules.Ticket.Blazor.Models.BaseInfo;

public class BaseInfoResponse : BaseInfo
{
}
