// Stand-in for the ticketing gateway server: the wire conventions its endpoints share — the {"data": ...}
// envelope, the {"code", "message", "error"} error body, reading a request from a JSON body or a query
// string, the signed-in account, paging and sorting.
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace TicketingGateway;

public static class Api
{
    public static void Configure(JsonSerializerOptions options)
    {
        options.NumberHandling = JsonNumberHandling.AllowReadingFromString;
        options.Converters.Add(new LenientString());
        options.Converters.Add(new LenientBool());
        options.Converters.Add(new LenientGuid());
    }

    public static IResult Ok(object? data) => Results.Json(new { data });

    public static IResult Fail(int status, string code, string message) =>
        Results.Json(new { code, message, error = new { code, message } }, statusCode: status);

    public static IResult BadRequest(string message) => Fail(400, "BadRequest", message);
    public static IResult NotFound(string message = "یافت نشد") => Fail(404, "NotFound", message);
    public static IResult Forbidden() => Fail(403, "Forbidden", "دسترسی مجاز نیست");

    /// <summary>
    /// Reads T from the JSON body when there is one (POST/PUT), otherwise from the query string
    /// ("Filter.UserId" or "Filter[UserId]" fill nested objects, repeated keys make arrays).
    /// Query values also fill what the body leaves unset, e.g. the ?Id= of a PUT.
    /// </summary>
    public static async Task<T> Read<T>(HttpContext ctx) where T : new()
    {
        var options = ctx.RequestServices.GetRequiredService<Microsoft.Extensions.Options.IOptions<Microsoft.AspNetCore.Http.Json.JsonOptions>>().Value.SerializerOptions;
        var node = new JsonObject();
        if (ctx.Request.ContentLength is > 0 || ctx.Request.Headers.TransferEncoding.Count > 0)
        {
            try { node = await JsonNode.ParseAsync(ctx.Request.Body) as JsonObject ?? new JsonObject(); }
            catch (JsonException) { throw new BadHttpRequestException("بدنه درخواست JSON معتبر نیست"); }
        }
        foreach (var (key, values) in ctx.Request.Query)
        {
            var path = key.Replace("]", "").Split('.', '[');
            var target = node;
            foreach (var part in path[..^1])
                target = Find(target, part) is JsonObject child ? child : (JsonObject)(target[part] = new JsonObject());
            if (Find(target, path[^1]) is null)
                target[path[^1]] = values.Count == 1 ? JsonValue.Create(values[0]) : new JsonArray(values.Select(v => (JsonNode?)JsonValue.Create(v)).ToArray());
        }
        try { return node.Deserialize<T>(options) ?? new T(); }
        catch (JsonException e) { throw new BadHttpRequestException("درخواست نامعتبر است: " + e.Message); }
    }

    static JsonNode? Find(JsonObject o, string name) =>
        o.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value;

    /// <summary>The signed-in account, resolved by the group filter that guards every signed-in route.</summary>
    public static Account Me(HttpContext ctx) => (Account)ctx.Items[typeof(Account)]!;

    public static RouteGroupBuilder SignedIn(this IEndpointRouteBuilder app) =>
        app.MapGroup("").RequireAuthorization().AddEndpointFilter(async (context, next) =>
        {
            var store = context.HttpContext.RequestServices.GetRequiredService<Store>();
            var sub = context.HttpContext.User.FindFirst("sub")?.Value;
            Account? me;
            lock (store.Sync) me = store.Accounts.FirstOrDefault(a => a.Id.ToString() == sub && a.IsActive);
            if (me is null) return Fail(401, "Unauthorized", "نشست شما معتبر نیست");
            context.HttpContext.Items[typeof(Account)] = me;
            try { return await next(context); }
            catch (BadHttpRequestException e) { return BadRequest(e.Message); }
        });

    /// <summary>Applies a "Field [ASC|DESC]" sorting over public fields/properties, then skip/take (take ≤ 0 means all).</summary>
    public static (int TotalCount, List<T> Items) Page<T>(IEnumerable<T> items, int skip, int take, string? sorting, string defaultSorting)
    {
        var list = Sort(items, string.IsNullOrWhiteSpace(sorting) ? defaultSorting : sorting!).ToList();
        IEnumerable<T> page = list.Skip(Math.Max(skip, 0));
        if (take > 0) page = page.Take(take);
        return (list.Count, page.ToList());
    }

    static IEnumerable<T> Sort<T>(IEnumerable<T> items, string sorting)
    {
        var parts = sorting.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var desc = parts.Length > 1 && parts[1].Equals("desc", StringComparison.OrdinalIgnoreCase);
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
        var field = typeof(T).GetField(parts[0], flags);
        var property = field is null ? typeof(T).GetProperty(parts[0], flags) : null;
        if (field is null && property is null) return items;
        Func<T, object?> key = x => field is not null ? field.GetValue(x) : property!.GetValue(x);
        return desc ? items.OrderByDescending(key) : items.OrderBy(key);
    }

    sealed class LenientString : JsonConverter<string>
    {
        public override string? Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions o) => reader.TokenType switch
        {
            JsonTokenType.String => reader.GetString(),
            JsonTokenType.Number => reader.TryGetInt64(out var l) ? l.ToString(CultureInfo.InvariantCulture) : reader.GetDouble().ToString(CultureInfo.InvariantCulture),
            JsonTokenType.True => "true",
            JsonTokenType.False => "false",
            JsonTokenType.Null => null,
            _ => throw new JsonException("string expected")
        };
        public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions o) => writer.WriteStringValue(value);
    }

    sealed class LenientBool : JsonConverter<bool>
    {
        public override bool Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions o) => reader.TokenType switch
        {
            JsonTokenType.True => true,
            JsonTokenType.False => false,
            JsonTokenType.String => bool.Parse(reader.GetString()!),
            JsonTokenType.Number => reader.GetInt32() != 0,
            _ => throw new JsonException("bool expected")
        };
        public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions o) => writer.WriteBooleanValue(value);
    }

    sealed class LenientGuid : JsonConverter<Guid>
    {
        public override Guid Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions o) =>
            reader.GetString() is not { Length: > 0 } s ? Guid.Empty
            : Guid.TryParse(s, out var g) ? g : throw new JsonException("guid expected");
        public override void Write(Utf8JsonWriter writer, Guid value, JsonSerializerOptions o) => writer.WriteStringValue(value);
    }
}
