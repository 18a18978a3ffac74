/*
 * GET descriptor for /api/ticket/Customers/get-by-id carrying a Guid Id; QueryParamsRoute is
 * empty.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Customer;

public class GetCustomerRequest : IRequest
{
    public string Route => "/api/ticket/Customers/get-by-id";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/Customers";
    public HttpMethod HttpMethod => HttpMethod.Get;

    public Guid Id { get; set; }
}
