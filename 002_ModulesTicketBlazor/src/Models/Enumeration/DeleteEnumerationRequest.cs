using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Enumeration;

/// <summary>
/// DELETE on the unprefixed route, carrying the int Id of the enumeration.
/// </summary>
public class DeleteEnumerationRequest : IRequest
{
    public int Id { get; set; }
    public string Route => "/enumerations";
    public string QueryParamsRoute => "";
    public string TagName => "/enumerations";
    public HttpMethod HttpMethod => HttpMethod.Delete;
}
