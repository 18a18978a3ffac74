using Bunit;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Modules.Ticket.Blazor;
using Modules.Ticket.Blazor.Pages;

namespace Modules.Ticket.Blazor.Tests;

public class LoginTests : BunitContext
{
    public LoginTests()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());
        Services.AddTicketingClient("http://localhost:44327/");
    }

    [Fact]
    public void Login_renders_user_name_password_and_submit_button()
    {
        var cut = Render<Login>();

        Assert.NotNull(cut.Find("input#Username"));
        Assert.NotNull(cut.Find("input[type=password]"));
        var button = cut.Find("button[type=submit]");
        Assert.Contains("ورود", button.TextContent);
    }
}
