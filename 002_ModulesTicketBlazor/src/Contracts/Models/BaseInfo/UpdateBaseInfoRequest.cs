using Melvelin.Shared.Models;

namespace Modules.Ticket.Blazor.Models.BaseInfo;

/// <summary>
/// PUT; Id also goes into the query string.
/// </summary>
public class UpdateBaseInfoRequest : RequestBase
{
    public UpdateBaseInfoRequest() : base("/api/ticket/Base-Info", "/api/ticket/Base-Info", HttpMethod.Put)
    {
    }

    public override string QueryParamsRoute => "Id";

    public Guid Id { get; set; }
    public string Title { get; set; }
    public int EnumId { get; set; }
}
