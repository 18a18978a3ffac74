using Modules.Ticket.Blazor.Services;

namespace Modules.Ticket.Blazor.Tests;

public class SignInTests(GatewayFactory gateway) : ClientTestBase(gateway)
{
    [Fact]
    public async Task Sign_in_stores_the_token_and_the_user_id()
    {
        var result = await SignInAsync("admin", "admin123");

        Assert.True(result.IsSuccess);
        var auth = Get<AuthService>();
        Assert.True(await auth.HasToken());
        Assert.NotEqual(Guid.Empty, await auth.GetUserIdFromStorage());
    }
}
