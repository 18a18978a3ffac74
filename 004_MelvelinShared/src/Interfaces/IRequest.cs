namespace Melvelin.Shared.Interfaces;

/// <summary>
/// A request that carries where and how it is sent: its route, the query-string part of it,
/// the product (tag) it belongs to and its HTTP verb.
/// </summary>
public interface IRequest
{
    string Route { get; }
    string QueryParamsRoute { get; }
    string TagName { get; }
    HttpMethod HttpMethod { get; }
}
