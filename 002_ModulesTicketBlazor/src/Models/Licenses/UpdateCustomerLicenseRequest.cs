/*
 * PUT descriptor for /api/ticket/CustomerLicenses; QueryParamsRoute names the inherited Id, which
 * is nullable and so may be null.
 */
using Newtonsoft.Json;
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Licenses;

public class UpdateCustomerLicenseRequest : License, IRequest
{
    public string Route => "/api/ticket/CustomerLicenses";
    public string QueryParamsRoute => "Id";
    public string TagName => "/api/ticket/CustomerLicenses";
    public HttpMethod HttpMethod => HttpMethod.Put;
}
