/*
 * POST descriptor for the /enumerations route with the Enumeration fields; Id is overridden only
 * to add Newtonsoft's JsonIgnore.
 */
using Newtonsoft.Json;
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Enumeration;

public class CreateEnumerationRequest : Enumeration, IRequest
{
    /// <summary>
    /// Newtonsoft serialization leaves Id out, so a create payload carries no Id.
    /// </summary>
    [JsonIgnore]
    public override int Id { get => base.Id; set => base.Id = value; }

    public string Route => "/enumerations";
    public string QueryParamsRoute => "";
    public string TagName => "/enumerations";
    public HttpMethod HttpMethod => HttpMethod.Post;
}
