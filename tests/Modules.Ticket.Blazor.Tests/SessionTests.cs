/*
 * Covers typed sign-in and its failure popup, session resume from the start page, the side menu
 * and top bar per role, sign-out, and the toast and popup components. ScreenTestBase adds
 * CreateUserAsync, which signs in as admin and creates a user with a given role title. The tests
 * either type into the Login form or sign in directly. They then assert on the navigation Uri, the
 * toasts, the rendered markup, or the token state read through AuthService.
 */
using Bunit;
using Melvelin.Shared.Auth.Roles;
using Melvelin.Shared.Auth.Users;
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Pages;
using Modules.Ticket.Blazor.Services;

namespace Modules.Ticket.Blazor.Tests;

/// <summary>
/// Creates accounts as the admin for the screens that sign them in.
/// </summary>
public abstract class ScreenTestBase : ClientTestBase
{
    protected ScreenTestBase(GatewayFactory gateway) : base(gateway)
    {
    }

    /// <summary>
    /// Leaves the session signed in as admin, so a caller that needs the new user must sign in as
    /// it afterwards. The name is "u" followed by eight hex characters of a new Guid, so repeated
    /// calls do not collide. The national code is the same for every user created here. First
    /// throws if no returned role has the given title.
    /// </summary>
    protected async Task<UserResponse> CreateUserAsync(string role, string password = "pass1234")
    {
        await SignInAsync("admin", "admin123");
        // The role is looked up by its title among the items this single request returns.
        var roles = await Get<IRoleService>().GetPaginatedAsync(new GetRolePaginatedRequest { Sorting = "Id" });
        var name = "u" + Guid.NewGuid().ToString("N")[..8];
        return await Get<IUserService>().CreateAsync(new CreateUserRequest
        {
            UserName = name, FirstName = "نام", LastName = name, Password = password, ConfirmPassword = password,
            NationalCode = "0012345690", Email = name + "@example.com", IsActive = true,
            UserRoles = [roles.Items.First(r => r.Title == role).Id]
        });
    }
}

public class SessionTests(GatewayFactory gateway) : ScreenTestBase(gateway)
{
    /// <summary>
    /// The user name goes in through Change and the password through Input before the form is
    /// submitted. The Login component is returned so the test can wait on its effects.
    /// </summary>
    private IRenderedComponent<Login> TypeSignIn(string userName, string password)
    {
        var cut = Render<Login>();
        cut.Find("#Username").Change(userName);
        cut.Find("input[type=password]").Input(password);
        cut.Find("form").Submit();
        return cut;
    }

    [Fact]
    public void Sign_in_opens_the_ticket_list()
    {
        var cut = TypeSignIn("support1", "support123");

        // A successful sign-in navigates to page 1 of the ticket list with a bucket size of 30.
        cut.WaitForAssertion(() => Assert.EndsWith("/Ticketing?CurrentPage=1&BucketSize=30", Uri));
        Assert.Contains("ورود با موفقیت انجام شد", Toasts);
    }

    [Fact]
    public void A_wrong_password_shows_the_error_popup()
    {
        // The popup is rendered before the failed sign-in, so it is present to show the message
        // that the failure publishes.
        var popup = Render<PopUpConfirmation>();
        TypeSignIn("support1", "wrong");

        popup.WaitForAssertion(() => Assert.Contains("نام کاربری و یا رمز عبور صحیح نمی باشد", popup.Markup));
        Assert.DoesNotContain("/Ticketing", Uri);
    }

    [Fact]
    public async Task Start_page_resumes_a_stored_session()
    {
        await SignInAsync("support2", "support123");
        // The stored refresh token is captured before Home renders. Afterwards it must differ,
        // which shows that Home renewed the session rather than only reading it.
        var before = await Get<AuthService>().GetTokenFromStorageAsync();

        var cut = Render<Home>();

        cut.WaitForAssertion(() => Assert.EndsWith("/Ticketing?CurrentPage=1&BucketSize=30", Uri));
        Assert.NotEqual(before.RefreshToken, (await Get<AuthService>().GetTokenFromStorageAsync()).RefreshToken);
    }

    [Fact]
    public void Start_page_without_a_session_goes_to_sign_in()
    {
        // Nothing signs in here, so no session is stored and Home must send the user to the
        // sign-in page.
        var cut = Render<Home>();

        cut.WaitForAssertion(() => Assert.EndsWith("/login", Uri));
    }

    [Fact]
    public async Task Each_navigation_reads_the_role_and_the_side_menu_shows_its_links()
    {
        await SignInAsync("admin", "admin123");
        // The URL is set before App renders, so the router opens the users page on its first
        // render.
        Get<NavigationManager>().NavigateTo("/users?CurrentPage=1&BucketSize=30");
        var cut = Render<App>();
        cut.WaitForAssertion(() => Assert.Contains("کاربران", cut.Find(".sidebar").TextContent));
        Assert.Contains("اطلاعات پایه", cut.Find(".sidebar").TextContent);

        // The role changes to manager, and a new navigation inside the renderer's dispatcher must
        // make the sidebar drop the users link while it keeps the base-information link.
        await SignInAsync("manager", "manager123");
        await cut.InvokeAsync(() => Get<NavigationManager>().NavigateTo("/users?CurrentPage=1&BucketSize=50"));

        cut.WaitForAssertion(() => Assert.DoesNotContain("کاربران", cut.Find(".sidebar").TextContent));
        Assert.Contains("اطلاعات پایه", cut.Find(".sidebar").TextContent);
    }

    [Fact]
    public async Task Top_bar_shows_the_user_name_and_role()
    {
        await SignInAsync("admin", "admin123");
        Get<NavigationManager>().NavigateTo("/users?CurrentPage=1&BucketSize=30");

        var cut = Render<App>();

        // The header parts are trimmed and joined with single spaces: the full name followed by
        // the role title.
        cut.WaitForAssertion(() => Assert.Equal("علی رضایی مدیر سیستم",
            string.Join(" ", cut.FindAll(".header__profile__user").Select(e => e.TextContent.Trim()))));
    }

    [Fact]
    public async Task Sign_out_ends_the_session_and_goes_to_sign_in()
    {
        await SignInAsync("support1", "support123");
        var cut = Render<ProfileContextMenu>();

        cut.FindAll("a").Single(a => a.TextContent.Contains("خروج از حساب")).Click();

        // Sign-out must do all of the following: redirect to Login with a returnUrl, clear the
        // shared HttpClient's Authorization header, empty the stored user id and token, and make
        // the profile call return null.
        cut.WaitForAssertion(() => Assert.Contains("/Login?returnUrl=", Uri));
        Assert.Null(Get<HttpClient>().DefaultRequestHeaders.Authorization);
        Assert.Equal(Guid.Empty, await Get<AuthService>().GetUserIdFromStorage());
        Assert.False(await Get<AuthService>().HasToken());
        Assert.Null(await Get<IProfileService>().GetProfile(new ProfileRequest()));
    }

    [Fact]
    public async Task Toasts_and_the_message_popup_show_what_is_published()
    {
        var toast = Render<HandleToast>();
        var popup = Render<PopUpConfirmation>();

        // Both calls run through InvokeAsync on each component's dispatcher, because publishing
        // makes the subscribed component re-render.
        await toast.InvokeAsync(() => ToastService.Show("ذخیره شد"));
        await popup.InvokeAsync(() => MessageBox.Warn("هشدار آزمایشی"));

        Assert.Contains("ذخیره شد", toast.Find(".fading-toast").TextContent);
        // The popup shows a title as well as the published warning text.
        Assert.Contains("پیغام", popup.Markup);
        Assert.Contains("هشدار آزمایشی", popup.Markup);
    }
}
