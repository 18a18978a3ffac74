// Stand-in for the sign-in service behind the ticketing gateway (api/auth/...): login, refresh, logout,
// profile, change password, roles and user management, over the in-memory Store. It issues HMAC-signed JWTs.
using System.Security.Cryptography;
using System.Text;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

namespace TicketingGateway;

public class Tokens(IConfiguration configuration)
{
    public SymmetricSecurityKey Key { get; } = new(Encoding.UTF8.GetBytes(configuration["Jwt:Key"]!));
    public string Issuer { get; } = configuration["Jwt:Issuer"] ?? "TicketingGateway";
    readonly int _accessMinutes = configuration.GetValue("Jwt:AccessTokenMinutes", 600);
    readonly int _refreshDays = configuration.GetValue("Jwt:RefreshTokenDays", 7);

    /// <summary>Starts (or, with a session, renews) a sign-in session and answers the LoginToken the client stores.</summary>
    public object Issue(Store store, Account account, Session? session = null)
    {
        if (session is null) store.Sessions.Add(session = new Session { Id = Guid.NewGuid().ToString("N"), UserId = account.Id });
        session.RefreshToken = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
        session.RefreshExpires = DateTime.Now.AddDays(_refreshDays);
        var accessToken = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = Issuer,
            Expires = DateTime.UtcNow.AddMinutes(_accessMinutes),
            Claims = new Dictionary<string, object>
            {
                ["sub"] = account.Id.ToString(),
                ["unique_name"] = account.UserName,
                ["sid"] = session.Id,
                ["role"] = store.RoleTitles(account).ToArray()
            },
            SigningCredentials = new SigningCredentials(Key, SecurityAlgorithms.HmacSha256)
        });
        return new { accessToken, refreshToken = session.RefreshToken, refrehTokenExpiration = session.RefreshExpires };
    }
}

public class LoginRequest { public string? UserName { get; set; } public string? Password { get; set; } }
public class RefreshTokenRequest { public string? AccessToken { get; set; } public string? RefreshToken { get; set; } }
public class LogoutRequest { public bool FromAllSessions { get; set; } }
public class ChangePasswordRequest { public string? OldPassword { get; set; } public string? NewPassword { get; set; } public string? ConfirmNewPassword { get; set; } }
public class PagedRequest { public int SkipCount { get; set; } public int MaxResultCount { get; set; } = 10; public string? Sorting { get; set; } }
public class RolePageRequest : PagedRequest { public RoleFilter? Filter { get; set; } }
public class RoleFilter { public Guid? UserId { get; set; } }
public class IdRequest { public Guid Id { get; set; } }
public class UserRequest
{
    public Guid Id { get; set; }
    public string? UserName { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public string? NationalCode { get; set; }
    public string? Email { get; set; }
    public string? Mobile { get; set; }
    public bool IsActive { get; set; } = true;
    public DateTime? EndValidDate { get; set; }
    public string? Password { get; set; }
    public string? ConfirmPassword { get; set; }
    public List<Guid>? UserRoles { get; set; }
}

public static class AuthEndpoints
{
    static bool CanSignIn(Account a) => a.IsActive && (a.EndValidDate is null || a.EndValidDate > DateTime.Now);

    static object RoleResponse(Store s, Role r) => new
    {
        r.Id, r.Title, IsActive = true, r.Description, UsersCount = s.Accounts.Count(a => a.RoleIds.Contains(r.Id))
    };

    public static object UserResponse(Account a) => new
    {
        a.Id, a.UserName, a.FirstName, a.LastName, a.FullName, a.Email, a.Mobile, a.NationalCode, a.IsActive, a.EndValidDate, a.CreationTime
    };

    public static void MapAuth(this WebApplication app)
    {
        app.MapPost("/api/auth/user/login", async (HttpContext ctx, Store s, Tokens tokens) =>
        {
            LoginRequest req;
            try { req = await Api.Read<LoginRequest>(ctx); } catch (BadHttpRequestException e) { return Api.BadRequest(e.Message); }
            lock (s.Sync)
            {
                var account = s.Accounts.FirstOrDefault(a => string.Equals(a.UserName, req.UserName, StringComparison.OrdinalIgnoreCase));
                if (account is null || account.Password != req.Password || !CanSignIn(account))
                    return Api.Fail(400, "InvalidUserNameOrPassword", "نام کاربری و یا رمز عبور صحیح نمی باشد");
                return Api.Ok(tokens.Issue(s, account));
            }
        });

        app.MapPost("/api/auth/user/refresh", async (HttpContext ctx, Store s, Tokens tokens) =>
        {
            RefreshTokenRequest req;
            try { req = await Api.Read<RefreshTokenRequest>(ctx); } catch (BadHttpRequestException e) { return Api.BadRequest(e.Message); }
            lock (s.Sync)
            {
                var session = s.Sessions.FirstOrDefault(x => x.RefreshToken == req.RefreshToken && x.RefreshExpires > DateTime.Now);
                if (session is null || s.Account(session.UserId) is not { } account || !CanSignIn(account))
                    return Api.Fail(401, "InvalidRefreshToken", "نشست شما منقضی شده است");
                return Api.Ok(tokens.Issue(s, account, session));
            }
        });

        var auth = app.SignedIn();

        auth.MapGet("/api/auth/user/profile", (HttpContext ctx, Store s) =>
        {
            var me = Api.Me(ctx);
            lock (s.Sync)
                return Api.Ok(new
                {
                    me.Id, me.UserName, me.FirstName, me.LastName, me.FullName, me.Email, me.NationalCode, me.Mobile,
                    Roles = s.Roles.Where(r => me.RoleIds.Contains(r.Id)).Select(r => RoleResponse(s, r)).ToList()
                });
        });

        auth.MapGet("/api/auth/logout", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<LogoutRequest>(ctx);
            var me = Api.Me(ctx);
            var sid = ctx.User.FindFirst("sid")?.Value;
            lock (s.Sync) s.Sessions.RemoveAll(x => x.UserId == me.Id && (req.FromAllSessions || x.Id == sid));
            return Api.Ok(true);
        });

        auth.MapPost("/api/auth/user/change-password", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<ChangePasswordRequest>(ctx);
            var me = Api.Me(ctx);
            lock (s.Sync)
            {
                if (me.Password != req.OldPassword) return Api.BadRequest("کلمه عبور فعلی صحیح نیست");
                me.Password = req.NewPassword;
                return Api.Ok(new { me.Id, me.UserName, Succeeded = true });
            }
        });

        auth.MapPost("/api/auth/role/current-user", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<PagedRequest>(ctx);
            var me = Api.Me(ctx);
            lock (s.Sync)
            {
                var (total, items) = Api.Page(s.Roles.Where(r => me.RoleIds.Contains(r.Id)), req.SkipCount, req.MaxResultCount, req.Sorting, "Id");
                return Api.Ok(new { TotalCount = total, Items = items.Select(r => RoleResponse(s, r)).ToList() });
            }
        });

        auth.MapPost("/api/auth/role/paginated", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<RolePageRequest>(ctx);
            lock (s.Sync)
            {
                var roles = s.Roles.AsEnumerable();
                if (req.Filter?.UserId is { } userId && userId != Guid.Empty)
                    roles = roles.Where(r => s.Account(userId)?.RoleIds.Contains(r.Id) == true);
                var (total, items) = Api.Page(roles, req.SkipCount, req.MaxResultCount, req.Sorting, "Id");
                return Api.Ok(new { TotalCount = total, Items = items.Select(r => RoleResponse(s, r)).ToList() });
            }
        });

        var admin = app.SignedIn().AddEndpointFilter(async (context, next) =>
        {
            var s = context.HttpContext.RequestServices.GetRequiredService<Store>();
            lock (s.Sync)
                if (!s.HasRole(Api.Me(context.HttpContext), Codes.Admin)) return Api.Forbidden();
            return await next(context);
        });

        admin.MapPost("/api/auth/user/paginated", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<PagedRequest>(ctx);
            lock (s.Sync)
            {
                var (total, items) = Api.Page(s.Accounts, req.SkipCount, req.MaxResultCount, req.Sorting, "CreationTime DESC");
                return Api.Ok(new { TotalCount = total, Items = items.Select(UserResponse).ToList() });
            }
        });

        admin.MapGet("/api/auth/user/get-by-id", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<IdRequest>(ctx);
            lock (s.Sync) return s.Account(req.Id) is { } a ? Api.Ok(UserResponse(a)) : Api.NotFound("کاربر یافت نشد");
        });

        admin.MapPost("/api/auth/user", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<UserRequest>(ctx);
            lock (s.Sync)
            {
                if (Validate(req) is { } error) return Api.BadRequest(error);
                var account = new Account { Id = Guid.NewGuid(), Password = req.Password, CreationTime = DateTime.Now };
                Apply(account, req);
                s.Accounts.Add(account);
                return Api.Ok(UserResponse(account));
            }
        });

        admin.MapPut("/api/auth/user", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<UserRequest>(ctx);
            lock (s.Sync)
            {
                if (s.Account(req.Id) is not { } account) return Api.NotFound("کاربر یافت نشد");
                if (Validate(req) is { } error) return Api.BadRequest(error);
                Apply(account, req);
                return Api.Ok(UserResponse(account));
            }
        });

        admin.MapDelete("/api/auth/user", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<IdRequest>(ctx);
            lock (s.Sync)
            {
                if (s.Account(req.Id) is not { } account) return Api.NotFound("کاربر یافت نشد");
                s.Accounts.Remove(account);
                s.Sessions.RemoveAll(x => x.UserId == account.Id);
                return Api.Ok(UserResponse(account));
            }
        });
    }

    static string? Validate(UserRequest req) =>
        string.IsNullOrWhiteSpace(req.UserName) ? "نام کاربری را وارد کنید" : null;

    static void Apply(Account a, UserRequest req)
    {
        a.UserName = req.UserName!.Trim();
        a.FirstName = req.FirstName; a.LastName = req.LastName; a.NationalCode = req.NationalCode;
        a.Email = req.Email; a.Mobile = req.Mobile ?? a.Mobile; a.IsActive = req.IsActive; a.EndValidDate = req.EndValidDate;
        if (req.UserRoles is not null) a.RoleIds = req.UserRoles.Distinct().ToList();
    }
}
