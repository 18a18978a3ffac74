/*
 * Registers the whole client in one call: an HttpClient fixed to the given base address, browser
 * local storage, authorization with a cascading authentication state, and the API and UI services.
 * Everything is scoped except StateService; in Blazor WebAssembly a scope lasts as long as the
 * app, so both kinds live for the whole session.
 */
using Blazored.LocalStorage;
using Melvelin.Shared.Net.Http;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Modules.Ticket.Blazor.Interfaces;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Modules.Ticket.Blazor.Utilities;

namespace Modules.Ticket.Blazor;

/// <summary>
/// The client's services, registered once for Program.cs and for the tests.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// AuthService and IHttpClientService share the one scoped HttpClient, so the Bearer header that
    /// AuthService sets after sign-in reaches every request.
    /// </summary>
    public static IServiceCollection AddTicketingClient(this IServiceCollection services, string baseUrl)
    {
        // new Uri throws for a relative or malformed URL, and because this is a factory it throws
        // only when the HttpClient is first resolved.
        services.AddScoped(_ => new HttpClient { BaseAddress = new Uri(baseUrl) });
        services.AddBlazoredLocalStorage();
        services.AddAuthorizationCore();
        services.AddCascadingAuthenticationState();
        // The cascading authentication state and AuthorizeView read sign-in state from this custom
        // provider.
        services.AddScoped<AuthenticationStateProvider, CustomAuthenticationStateProvider>();
        services.AddScoped<IWebStorageManager, LocalStorageManager>();
        services.AddScoped<ConsumerHandler>();
        services.AddScoped<IHttpClientService, HttpClientService>();
        services.AddScoped<AuthService>();
        services.AddScoped<ITicketService, TicketService>();
        services.AddScoped<ICaseService, CaseService>();
        services.AddScoped<IBaseInfoService, BaseInfoService>();
        services.AddScoped<IEnumerationService, EnumerationService>();
        services.AddScoped<ICustomerLicenseService, CustomerLicenseService>();
        services.AddScoped<ICustomerService, CustomerService>();
        services.AddScoped<IFileStoringService, FileStoringService>();
        services.AddScoped<IRoleService, RoleService>();
        services.AddScoped<IUserService, UserService>();
        services.AddScoped<IProfileService, ProfileService>();
        services.AddScoped<ILicenseDataService, LicenseDataService>();
        services.AddScoped<NotificationService>();
        services.AddSingleton<StateService>();
        return services;
    }
}
