using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Enumeration;

/// <summary>
/// Id is a Guid here while Enumeration.Id is an int.
/// </summary>
public class DeleteEnumerationRequest : IRequest
{
    public Guid Id { get; set; }
    public string Route => "/enumerations";
    public string QueryParamsRoute => "";
    public string TagName => "/enumerations";
    public HttpMethod HttpMethod => HttpMethod.Delete;
}
