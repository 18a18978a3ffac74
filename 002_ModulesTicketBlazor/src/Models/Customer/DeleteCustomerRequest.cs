/*
 * DELETE descriptor for /api/ticket/Customers with a Guid Id; its QueryParamsRoute is empty,
 * unlike the update request's "Id".
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Customer;

public class DeleteCustomerRequest : IRequest
{
    public Guid Id { get; set; }
    public string Route => "/api/ticket/Customers";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/Customers";
    public HttpMethod HttpMethod => HttpMethod.Delete;
}
