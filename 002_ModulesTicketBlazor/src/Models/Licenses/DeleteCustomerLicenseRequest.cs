/*
 * DELETE descriptor for /api/ticket/CustomerLicenses holding a non-nullable Guid Id;
 * QueryParamsRoute is empty.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Licenses;

public class DeleteCustomerLicenseRequest : IRequest
{
    public Guid Id { get; set; }
    public string Route => "/api/ticket/CustomerLicenses";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/CustomerLicenses";
    public HttpMethod HttpMethod => HttpMethod.Delete;
}
