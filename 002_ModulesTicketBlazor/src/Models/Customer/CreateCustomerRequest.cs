/*
 * POST descriptor for /api/ticket/Customers whose payload fields are the inherited Customer
 * properties, SmsEnable included.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Customer;

public class CreateCustomerRequest : Customer, IRequest
{
    public string Route => "/api/ticket/Customers";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/Customers";
    public HttpMethod HttpMethod => HttpMethod.Post;
}
