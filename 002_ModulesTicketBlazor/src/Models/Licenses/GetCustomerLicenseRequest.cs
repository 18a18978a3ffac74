/*
 * GET descriptor for /api/ticket/CustomerLicenses/Get-By-Id inheriting every License field,
 * including its nullable Id; QueryParamsRoute is empty.
 */
using Newtonsoft.Json;
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Licenses;

public class GetCustomerLicenseRequest : License, IRequest
{
    public string Route => "/api/ticket/CustomerLicenses/Get-By-Id";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/CustomerLicenses";
    public HttpMethod HttpMethod => HttpMethod.Get;


}
