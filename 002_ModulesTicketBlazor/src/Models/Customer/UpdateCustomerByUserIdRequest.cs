/*
 * Sends only PhoneNumber and SmsEnable besides UserId; PhoneNumber may be null, and SmsEnable
 * defaults to false if left unset.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Customer;

/// <summary>
/// PUT with UserId passed through QueryParamsRoute.
/// </summary>
public class UpdateCustomerByUserIdRequest : IRequest
{
    public string Route => "/api/ticket/Customers/update-by-userid";
    public string QueryParamsRoute => "UserId";
    public string TagName => "/api/ticket/Customers";
    public HttpMethod HttpMethod => HttpMethod.Put;

    public Guid UserId { get; set; }

    public string? PhoneNumber { get; set; }

    public bool SmsEnable { get; set; }
}
