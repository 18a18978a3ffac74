/*
 * SendAsync is the one entry point: it builds the message through BuildMessage and its static
 * reflection helpers, wraps the call in the optional handler's hooks, and unwraps the reply
 * through the private Envelope type. Besides the injected HttpClient, the only state is that
 * handler, which InitializeConsumerIndicatorHandler sets after construction; before that call,
 * SendAsync runs with no hooks.
 */
using System.Globalization;
using System.Reflection;
using System.Text;
using Melvelin.Shared.Interfaces;
using Melvelin.Shared.RespondConsumer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melvelin.Shared.Net.Http;

/// <summary>
/// IHttpClientService over one HttpClient: GET and DELETE send the request's scalar properties as a
/// query string, POST and PUT send it as a JSON body (PUT also puts the property that
/// QueryParamsRoute names in the query string). A success reply is read as {"data": T}; a rejected
/// one goes to the consumer indicator handler and gives default.
/// </summary>
public class HttpClientService : IHttpClientService
{
    /// <summary>
    /// These routing members of IRequest are kept out of both the query string and the JSON body.
    /// </summary>
    private static readonly string[] RequestMembers =
        [nameof(IRequest.Route), nameof(IRequest.QueryParamsRoute), nameof(IRequest.TagName), nameof(IRequest.HttpMethod)];

    private readonly HttpClient _httpClient;
    /// <summary>
    /// Null until InitializeConsumerIndicatorHandler runs; a second call replaces the earlier
    /// handler.
    /// </summary>
    private IConsumerIndicatorHandler _handler;

    public HttpClientService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public HttpClient GetHttpClient() => _httpClient;

    public void InitializeConsumerIndicatorHandler(IConsumerIndicatorHandler handler)
    {
        _handler = handler;
    }

    public async Task<T> SendAsync<T>(IRequest request)
    {
        // The message is built before OnSending, so a request that fails to serialize never
        // reaches the handler; OnSending sits outside the try, so if it throws, OnFinished is
        // skipped.
        using var message = BuildMessage(request);
        if (_handler != null)
            await _handler.OnSending(request);
        try
        {
            using var response = await _httpClient.SendAsync(message);
            // Any non-2xx status counts as rejected; the body is not read, so the handler gets
            // only the status code.
            if (!response.IsSuccessStatusCode)
            {
                if (_handler != null)
                    await _handler.OnConsumerRejected(new ConsumerRejected { StatusCode = response.StatusCode });
                return default;
            }
            var body = await response.Content.ReadAsStringAsync();
            // A body that is not valid JSON throws here, and the error leaves SendAsync after
            // OnFinished has run.
            var envelope = JsonConvert.DeserializeObject<Envelope<T>>(body);
            return envelope == null ? default : envelope.Data;
        }
        finally
        {
            if (_handler != null)
                await _handler.OnFinished(request);
        }
    }

    private static HttpRequestMessage BuildMessage(IRequest request)
    {
        var method = request.HttpMethod;
        if (method == HttpMethod.Get || method == HttpMethod.Delete)
        {
            // For example, a request with Id set to a Guid and Name set to null gives
            // Route?Id=<guid>; nested objects such as a Filter are never sent in this branch.
            var query = ScalarProperties(request)
                .Select(p => (p.Name, Value: p.GetValue(request)))
                .Where(p => p.Value != null)
                .Select(p => $"{p.Name}={Uri.EscapeDataString(Format(p.Value))}");
            return new HttpRequestMessage(method, WithQuery(request.Route, string.Join("&", query)));
        }

        var route = request.Route;
        // QueryParamsRoute holds a property name; for UpdateUserRequest ("Id") a PUT goes to
        // api/auth/user?Id=<guid>, and Id is also sent in the body.
        if (method == HttpMethod.Put && !string.IsNullOrEmpty(request.QueryParamsRoute))
        {
            var property = request.GetType().GetProperty(request.QueryParamsRoute);
            var value = property?.GetValue(request);
            if (value != null)
                route = WithQuery(route, $"{property.Name}={Uri.EscapeDataString(Format(value))}");
        }

        // Json.NET defaults apply here: null properties are sent as JSON null and nested objects
        // are sent in full.
        var json = JObject.FromObject(request);
        foreach (var name in RequestMembers)
            json.Remove(name);
        return new HttpRequestMessage(method, route)
        {
            Content = new StringContent(json.ToString(Formatting.None), Encoding.UTF8, "application/json")
        };
    }

    private static IEnumerable<PropertyInfo> ScalarProperties(IRequest request) =>
        request.GetType()
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !RequestMembers.Contains(p.Name) && IsScalar(p.PropertyType));

    private static bool IsScalar(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Guid)
               || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(DateTimeOffset);
    }

    /// <summary>
    /// The invariant culture keeps the query the same under any locale: an enum goes as its number,
    /// dates as round-trip ISO 8601, and 1.5m as "1.5"; a bool is not IFormattable and goes as
    /// "True" or "False".
    /// </summary>
    private static string Format(object value) => value switch
    {
        Enum e => Convert.ToInt64(e, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),
        DateTime d => d.ToString("o", CultureInfo.InvariantCulture),
        DateTimeOffset d => d.ToString("o", CultureInfo.InvariantCulture),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString()
    };

    /// <summary>
    /// ("api/auth/user", "Id=5") gives "api/auth/user?Id=5", and ("x?a=1", "b=2") gives
    /// "x?a=1&amp;b=2"; an empty query returns the route unchanged.
    /// </summary>
    private static string WithQuery(string route, string query) =>
        query.Length == 0 ? route : route + (route.Contains('?') ? "&" : "?") + query;

    /// <summary>
    /// Json.NET matches the reply's "data" key to Data without regard to case and ignores the other
    /// keys.
    /// </summary>
    private class Envelope<T>
    {
        public T Data { get; set; }
    }
}
