/*
 * PUT descriptor for /enumerations; QueryParamsRoute names the inherited int Id, which here is not
 * JsonIgnored.
 */
using Newtonsoft.Json;
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Enumeration;

public class UpdateEnumerationRequest : Enumeration, IRequest
{
    public string Route => "/enumerations";
    public string QueryParamsRoute => "Id";
    public string TagName => "/enumerations";
    public HttpMethod HttpMethod => HttpMethod.Put;
}
