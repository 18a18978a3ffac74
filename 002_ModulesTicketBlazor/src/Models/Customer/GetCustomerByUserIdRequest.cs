/*
 * GET descriptor for /api/ticket/Customers/get-by-userid keyed by UserId; its QueryParamsRoute
 * repeats the full route rather than naming a property.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Customer;

public class GetCustomerByUserIdRequest : IRequest
{
    public string Route => "/api/ticket/Customers/get-by-userid";
    public string QueryParamsRoute => "/api/ticket/Customers/get-by-userid";
    public string TagName => "/api/ticket/Customers";
    public HttpMethod HttpMethod => HttpMethod.Get;

    public Guid UserId { get; set; }
}

/// <summary>
/// Its three fields match the data UpdateCustomerByUserIdRequest sends, with the customer Id in
/// place of UserId.
/// </summary>
public class GetCustomerByUserIdResponse
{
    public Guid Id { get; set; }

    public string? PhoneNumber { get; set; }

    public bool SmsEnable { get; set; }
}
