/*
 * GET descriptor for /api/ticket/enumerations/Get-By-Id that inherits all Enumeration fields, so
 * it carries Title, Cluster and Description besides Id.
 */
using Newtonsoft.Json;
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Enumeration;

public class GetEnumerationRequest : Enumeration, IRequest
{
    public string Route => "/api/ticket/enumerations/Get-By-Id";
    public string QueryParamsRoute => "";
    public string TagName => "/enumerations";
    public HttpMethod HttpMethod => HttpMethod.Get;


}
