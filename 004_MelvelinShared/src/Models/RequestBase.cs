using System.Text.Json.Serialization;
using Melvelin.Shared.Interfaces;

namespace Melvelin.Shared.Models;

/// <summary>
/// Base of the typed requests: the route, product name and verb come from the constructor; an omitted verb means POST.
/// </summary>
public abstract class RequestBase : IRequest
{
    protected RequestBase(string route, string productUniqueName, HttpMethod method = null)
    {
        Route = route;
        TagName = productUniqueName;
        HttpMethod = method ?? HttpMethod.Post;
    }

    [JsonIgnore] public string Route { get; }
    [JsonIgnore] public virtual string QueryParamsRoute => "";
    [JsonIgnore] public string TagName { get; }
    [JsonIgnore] public HttpMethod HttpMethod { get; }
}

/// <summary>
/// A request for one page of a sorted list.
/// </summary>
public abstract class PagedAndSortedRequestBase : RequestBase
{
    protected PagedAndSortedRequestBase(string route, string productUniqueName, HttpMethod method = null)
        : base(route, productUniqueName, method)
    {
    }

    public int SkipCount { get; set; }
    public int MaxResultCount { get; set; } = 10;
    public string Sorting { get; set; }
}
