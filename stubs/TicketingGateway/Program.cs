// Stand-in for the ticketing gateway server (and its sign-in service) that Modules.Ticket.Blazor calls at
// configuration["BaseUrl"] (http://localhost:44327/). The real server is not available; this one keeps
// everything in memory (Store), seeds from appsettings.json "Seed" only what no screen creates (accounts
// with roles, customers, licences), issues HMAC-signed JWTs, and answers every route the client calls
// with the {"data": ...} envelope the client reads. It also serves the built client, so
// `dotnet run --project stubs/TicketingGateway` starts the program at http://localhost:44327/.
using Microsoft.AspNetCore.Authentication.JwtBearer;
using TicketingGateway;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddSingleton<Store>();
builder.Services.AddSingleton<Tokens>();
builder.Services.ConfigureHttpJsonOptions(o => Api.Configure(o.SerializerOptions));
builder.Services.AddCors();
builder.Services.AddAuthorization();
builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer();
builder.Services.AddOptions<JwtBearerOptions>(JwtBearerDefaults.AuthenticationScheme).Configure<Tokens, Store>((o, tokens, store) =>
{
    o.MapInboundClaims = false;
    o.TokenValidationParameters = new()
    {
        ValidIssuer = tokens.Issuer, ValidateAudience = false, IssuerSigningKey = tokens.Key,
        NameClaimType = "unique_name", RoleClaimType = "role", ClockSkew = TimeSpan.FromSeconds(30)
    };
    // A token counts only while its sign-in session lives (logout ends it).
    o.Events = new()
    {
        OnTokenValidated = context =>
        {
            var sid = context.Principal?.FindFirst("sid")?.Value;
            lock (store.Sync)
                if (!store.Sessions.Any(x => x.Id == sid)) context.Fail("session ended");
            return Task.CompletedTask;
        }
    };
});

var app = builder.Build();
app.UseBlazorFrameworkFiles();
app.UseStaticFiles();
app.UseCors(p => p.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod().WithExposedHeaders("Content-Disposition"));
app.UseAuthentication();
app.UseAuthorization();
app.MapAuth();
app.MapTicketing();
app.MapFallback("/api/{**rest}", () => Api.NotFound("مسیر یافت نشد"));
app.MapFallbackToFile("index.html");
app.Run();

public partial class Program;
