/*
 * Boots the WebAssembly client: mounts App and HeadOutlet, registers services against BaseUrl or a
 * localhost fallback, then runs.
 */
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Modules.Ticket.Blazor;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

builder.Services.AddTicketingClient(builder.Configuration["BaseUrl"] ?? "http://localhost:44327/");

await builder.Build().RunAsync();
