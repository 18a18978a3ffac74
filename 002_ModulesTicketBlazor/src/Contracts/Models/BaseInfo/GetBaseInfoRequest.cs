/*
 * Fetches one base-info entry with GET; it declares no Id property itself.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Blazor.Models.BaseInfo;

public class GetBaseInfoRequest : RequestBase
{
    public GetBaseInfoRequest() : base("/api/ticket/Base-Info/Get-By-Id/", "/api/ticket/Base-Info", HttpMethod.Get)
    {
    }
}
