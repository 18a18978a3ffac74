/*
 * POST descriptor for /api/ticket/CustomerLicenses carrying the License fields; Id is nullable and
 * may stay null.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Licenses;

public class CreateCustomerLicenseRequest : License, IRequest
{
    public string Route => "/api/ticket/CustomerLicenses";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/CustomerLicenses";
    public HttpMethod HttpMethod => HttpMethod.Post;
}
