/*
 * Drives the users page and its new, edit, delete and detail forms. Users are created through
 * CreateUserAsync, which signs in as admin. RenderUsers navigates to page 1 before rendering and
 * waits for a given user. Opened waits for a dialog component inside the page, and Loaded waits
 * until the form's role dropdown has items. Click picks the last link or button in a scope with
 * the exact label. Results are checked in the toasts, in the table rows, by signing in, or by
 * reading roles.
 */
using AngleSharp.Dom;
using Bunit;
using Melvelin.Shared.Auth.Roles;
using Melvelin.Shared.Auth.Users;
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Pages.Account;
using Modules.Ticket.Blazor.Services;

namespace Modules.Ticket.Blazor.Tests;

public class UserTests(GatewayFactory gateway) : ScreenTestBase(gateway)
{
    private IRenderedComponent<Users> RenderUsers(string shown)
    {
        // The page reads CurrentPage and BucketSize from the URL, so navigation has to come before
        // the render.
        Get<NavigationManager>().NavigateTo("/users?CurrentPage=1&BucketSize=30");
        var cut = Render<Users>();
        cut.WaitForAssertion(() => Assert.Contains(shown, Rows(cut)));
        return cut;
    }

    /// <summary>
    /// FindComponent throws until the dialog exists, so the lookup is retried inside
    /// WaitForAssertion before the component is returned.
    /// </summary>
    private static IRenderedComponent<T> Opened<T>(IRenderedComponent<Users> cut) where T : IComponent
    {
        cut.WaitForAssertion(() => cut.FindComponent<T>());
        return cut.FindComponent<T>();
    }

    private static IRenderedComponent<T> Loaded<T>(IRenderedComponent<T> form) where T : IComponent
    {
        // Role items arrive asynchronously, and picking a role before they exist would match
        // nothing.
        form.WaitForAssertion(() => Assert.NotEmpty(form.FindAll(".dropdown-menu button")));
        return form;
    }

    private static IElement Row(IRenderedComponent<Users> cut, string userName) =>
        cut.FindAll("tbody tr").Single(r => r.TextContent.Contains(userName));

    /// <summary>
    /// The label must match exactly after trimming, so on the pager "2" does not match "12". The
    /// last match wins.
    /// </summary>
    private static void Click(IElement scope, string text) =>
        scope.QuerySelectorAll("a, button").Last(e => e.TextContent.Trim() == text).Click();

    /// <summary>
    /// Row texts are joined with "|" so tests can check whether a user name appears anywhere in the
    /// table.
    /// </summary>
    private static string Rows(IRenderedComponent<Users> cut) => string.Join("|", cut.FindAll("tbody tr").Select(r => r.TextContent));

    [Fact]
    public async Task Users_list_pages_refreshes_and_searches_the_loaded_page()
    {
        var users = new List<UserResponse>();
        // 25 new users plus the seeded accounts overflow the 30-row page. The last one created is
        // on page 1 and admin is on page 2, so the list runs newest first.
        for (var i = 0; i < 25; i++) users.Add(await CreateUserAsync("پشتیبان"));
        var user = users[^1];
        var cut = RenderUsers(user.UserName);
        Assert.Equal(30, cut.FindAll("tbody tr").Count);

        await Act(() => Click(cut.Find(".grid-pagination"), "2"));
        cut.WaitForAssertion(() => Assert.Contains("admin", Rows(cut)));
        Assert.DoesNotContain(user.UserName, Rows(cut));

        await Act(() => Click(cut.Find(".grid-pagination"), "1"));
        cut.WaitForAssertion(() => Assert.Contains(user.UserName, Rows(cut)));
        var added = await CreateUserAsync("پشتیبان");
        await Act(() => cut.Find("button[title='بروزرسانی']").Click());
        cut.WaitForAssertion(() => Assert.Contains(added.UserName, Rows(cut)));
        cut.WaitForAssertion(() => Assert.Contains("بروزرسانی انجام شد.", Toasts));

        // The second search box narrows the loaded page to one row, whose third cell holds the
        // user name.
        await Act(() => cut.FindAll("input.table-search-box")[1].Input(user.UserName));
        cut.WaitForAssertion(() => Assert.Equal(user.UserName, Assert.Single(cut.FindAll("tbody tr")).Children[2].TextContent.Trim()));
    }

    [Fact]
    public async Task Create_user_form_saves_a_user_who_then_signs_in_with_its_role()
    {
        await SignInAsync("admin", "admin123");
        var cut = RenderUsers("admin");
        await Act(() => cut.FindAll("button").Single(b => b.TextContent.Contains("کاربر جدید")).Click());
        var form = Loaded(Opened<NewUser>(cut));

        await Act(() =>
        {
            form.Find(".blazor-switch").Click();
            form.Find("#Username1").Change("expert42");
            form.Find("#name").Change("کاوه");
            form.Find("#family").Change("نادری");
            Click(form.Find(".dropdown-menu"), "پشتیبان");
            form.FindAll("input[type=password]")[0].Input("exp12345");
            form.FindAll("input[type=password]")[1].Input("exp12345");
            // Indexes 3 and 4 of the form inputs, excluding search boxes, take the national code
            // and the email.
            form.FindAll("input.form-input:not(.table-search-box)")[3].Change("0098765432");
            form.FindAll("input.form-input:not(.table-search-box)")[4].Change("expert42@example.com");
            form.FindAll("button").Single(b => b.TextContent.Contains("ذخیره")).Click();
        });

        cut.WaitForAssertion(() => Assert.Contains("کاربر expert42 ایجاد شد.", Toasts));
        cut.WaitForAssertion(() => Assert.Contains("expert42", Rows(cut)));
        Assert.True((await SignInAsync("expert42", "exp12345")).IsSuccess);
        // The roles are read for the signed-in new user, and exactly one must be returned.
        var roles = await Get<IRoleService>().GetUserRolesAsync(new GetCurrentUserRolesPaginatedRequest { MaxResultCount = int.MaxValue, Sorting = "Id" });
        Assert.Equal("پشتیبان", Assert.Single(roles.Items).Title);
    }

    [Fact]
    public async Task Create_user_refuses_a_bad_national_code_then_unmatched_passwords()
    {
        await SignInAsync("admin", "admin123");
        var form = Loaded(Render<NewUser>());
        var save = () => form.FindAll("button").Single(b => b.TextContent.Contains("ذخیره")).Click();
        await Act(() =>
        {
            form.Find("#Username1").Change("refused1");
            form.FindAll("input[type=password]")[0].Input("abc12345");
            form.FindAll("input[type=password]")[1].Input("abc99999");
            // A five-digit national code is refused first. The second save, with a valid code, is
            // refused for the password mismatch, so each save reports only the first failing
            // check.
            form.FindAll("input.form-input:not(.table-search-box)")[3].Change("12345");
            save();
        });
        Assert.Equal("فرمت وارد شده برای کد ملی صحیح نیست.", Toasts.Last());
        await Act(() =>
        {
            form.FindAll("input.form-input:not(.table-search-box)")[3].Change("0012345699");
            save();
        });
        Assert.Equal("پسورد و تایید پسورد یکسان نیستند.", Toasts.Last());

        // Neither save created the user, which is checked on a page of 100 users.
        var users = await Get<IUserService>().GetPaginatedAsync(new GetUserPaginatedRequest(), 100, 1);
        Assert.DoesNotContain(users.Items, u => u.UserName == "refused1");
    }

    [Fact]
    public async Task Create_user_refuses_untouched_passwords_then_an_untouched_user_name()
    {
        await SignInAsync("admin", "admin123");
        var form = Loaded(Render<NewUser>());
        var save = () => form.FindAll("button").Single(b => b.TextContent.Contains("ذخیره")).Click();
        await Act(() =>
        {
            form.FindAll("input.form-input:not(.table-search-box)")[3].Change("0012345677");
            // With only the national code filled in, the password check fires before the user-name
            // check.
            save();
        });
        Assert.Equal("ورود پسورد و تایید پسورد الزامی است.", Toasts.Last());
        await Act(() =>
        {
            form.FindAll("input[type=password]")[0].Input("abc12345");
            form.FindAll("input[type=password]")[1].Input("abc12345");
            save();
        });
        Assert.Equal("ورود نام کاربری الزامی است.", Toasts.Last());

        var users = await Get<IUserService>().GetPaginatedAsync(new GetUserPaginatedRequest(), 100, 1);
        Assert.DoesNotContain(users.Items, u => u.NationalCode == "0012345677");
    }

    [Fact]
    public async Task Edit_user_shows_its_roles_as_chips_and_saves_the_changes()
    {
        var user = await CreateUserAsync("پشتیبان");
        var cut = RenderUsers(user.UserName);
        await Act(() => Click(Row(cut, user.UserName), "ویرایش"));
        var form = Loaded(Opened<EditUser>(cut));
        // The user's existing role is shown as a chip once the form has loaded.
        form.WaitForAssertion(() => Assert.Equal("پشتیبان", form.Find(".chips").TextContent.Trim()));

        await Act(() =>
        {
            form.FindAll("input.form-input:not(.table-search-box)")[1].Change("کاوان");
            Click(form.Find(".dropdown-menu"), "مدیر پشتیبانی");
            form.FindAll("button").Single(b => b.TextContent.Contains("ذخیره")).Click();
        });

        cut.WaitForAssertion(() => Assert.Contains($"کاربر {user.UserName} ویرایش شد.", Toasts));
        cut.WaitForAssertion(() => Assert.Contains("کاوان", Row(cut, user.UserName).TextContent));
        var roles = await Get<IRoleService>().GetPaginatedAsync(new GetRolePaginatedRequest { Sorting = "Id", Filter = new RoleFilter { UserId = user.Id } });
        // Adding a role keeps the old one. Sorted by Id, the added role comes first.
        Assert.Equal(["مدیر پشتیبانی", "پشتیبان"], roles.Items.Select(r => r.Title));
    }

    [Fact]
    public async Task Delete_user_removes_it_from_the_list_and_from_sign_in()
    {
        var user = await CreateUserAsync("پشتیبان");
        var cut = RenderUsers(user.UserName);

        await Act(() => Click(Row(cut, user.UserName), "حذف"));

        cut.WaitForAssertion(() => Assert.Contains("با موفقیت حذف شد.", Toasts));
        cut.WaitForAssertion(() => Assert.DoesNotContain(user.UserName, Rows(cut)));
        // The deleted user can no longer sign in with the password it was created with.
        Assert.False((await SignInAsync(user.UserName, "pass1234")).IsSuccess);
    }

    [Fact]
    public async Task View_detail_shows_the_user_and_its_roles()
    {
        var user = await CreateUserAsync("مدیر پشتیبانی");
        var cut = RenderUsers(user.UserName);

        await Act(() => Click(Row(cut, user.UserName), "مشاهده جزییات"));

        var detail = Opened<ViewDetailUser>(cut);
        detail.WaitForAssertion(() => Assert.Contains("مدیر پشتیبانی", detail.Markup));
        Assert.Contains(user.UserName, detail.Markup);
        // CreateUserAsync gives every user this national code.
        Assert.Contains("0012345690", detail.Markup);
        Assert.Contains(user.Email, detail.Markup);
        Assert.Contains("فعال", detail.Markup);
    }
}
