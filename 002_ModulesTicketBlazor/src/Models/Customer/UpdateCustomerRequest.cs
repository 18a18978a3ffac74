/*
 * PUT descriptor for /api/ticket/Customers carrying every Customer field; QueryParamsRoute names
 * the inherited Id property.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Customer;

public class UpdateCustomerRequest : Customer, IRequest
{
    public string Route => "/api/ticket/Customers";
    public string QueryParamsRoute => "Id";
    public string TagName => "/api/ticket/Customers";
    public HttpMethod HttpMethod => HttpMethod.Put;
}
