/*
 * Paged base-info list that reuses the generic pagination response unchanged.
 */
using Modules.Ticket.Blazor.Models.Ticket;

namespace Modules.Ticket.Blazor.Models.BaseInfo;

public class BaseInfoListResponse : PaginationResponse<BaseInfoResponse>
{
}
