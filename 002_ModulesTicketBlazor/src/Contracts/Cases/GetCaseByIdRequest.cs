/*
 * Case lookup request using GET; it declares no Id property itself.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Cases;

public class GetCaseByIdRequest : RequestBase
{
    public GetCaseByIdRequest() : base("/api/ticket/Cases/Get-By-Id/", "/api/ticket/Cases", HttpMethod.Get)
    {
    }
}
