using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.Customer;

/// <summary>
/// QueryParamsRoute names UserId, yet this class has no UserId property.
/// </summary>
public class UpdateCustomerByUserIdRequest : IRequest
{
    public string Route => "/api/ticket/Customers/update-by-userid";
    public string QueryParamsRoute => "UserId";
    public string TagName => "/api/ticket/Customers";
    public HttpMethod HttpMethod => HttpMethod.Put;

    public string? PhoneNumber { get; set; }

    public bool SmsEnable { get; set; }
}
