/*
 * Exercises the account screens while signed in as a real user: the top-bar licence download, the
 * customer profile's SMS settings and the password change form. Each test signs in first, so the
 * services that the rendered component calls act for that user. Download results are read back
 * from the recorded downloadFile interop call. Saved state is checked by reading it through a
 * service or by signing in again. The two private helpers render a component, perform one
 * interaction and hand the component back, so the test can wait on its markup, toasts or messages.
 */
using System.IO.Compression;
using System.Text;
using Bunit;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Models.Customer;
using Modules.Ticket.Blazor.Pages.Account.Profile;
using Modules.Ticket.Blazor.Services;

namespace Modules.Ticket.Blazor.Tests;

public class ProfileTests(GatewayFactory gateway) : ScreenTestBase(gateway)
{
    /// <summary>
    /// Renders TopbarMenu with a role title cascaded in, waits until its download button has
    /// appeared, then clicks it inside Act. Single is used, so a second button carrying the same
    /// label would fail the test.
    /// </summary>
    private async Task<IRenderedComponent<TopbarMenu>> ClickLicenceDownload()
    {
        // The cascaded string is the customer role title, which is what makes the menu offer the
        // licence download.
        var cut = Render<TopbarMenu>(p => p.AddCascadingValue("مشتری"));
        cut.WaitForAssertion(() => Assert.Contains("دانلود لایسنس", cut.Markup));
        await Act(() => cut.FindAll("button").Single(b => b.TextContent.Contains("دانلود لایسنس")).Click());
        return cut;
    }

    [Fact]
    public async Task A_customer_downloads_a_zip_of_its_licences()
    {
        await SignInAsync("customer", "customer123");

        var cut = await ClickLicenceDownload();

        // Single fails on zero calls and on repeated calls, so the component must trigger exactly
        // one download.
        cut.WaitForAssertion(() => Assert.Single(JSInterop.Invocations["downloadFile"]));
        // The third argument of the recorded call carries the file content; the cast fails if
        // anything other than a byte array was passed.
        var bytes = (byte[])JSInterop.Invocations["downloadFile"][0].Arguments[2];
        using var zip = new ZipArchive(new MemoryStream(bytes));
        // Each archive entry is read fully as UTF-8 text, so the assertions below can search the
        // licence lines.
        var texts = zip.Entries.Select(e => new StreamReader(e.Open(), Encoding.UTF8).ReadToEnd()).ToList();
        // The archive must hold exactly two entries, and at least one of them must carry the
        // expected key line.
        Assert.Equal(2, texts.Count);
        Assert.Contains(texts, t => t.Contains("LicenseKey=MLV-4F2A-91C7-0001"));
    }

    [Fact]
    public async Task A_customer_without_licence_data_gets_the_code_message()
    {
        // This customer is expected to have no licence data, so the component publishes a message
        // instead of downloading.
        await SignInAsync("customer2", "customer123");

        var cut = await ClickLicenceDownload();

        cut.WaitForAssertion(() => Assert.Contains("در حال حاضر لایسنسی برای شما وجود ندارد", Messages));
        Assert.Empty(JSInterop.Invocations["downloadFile"]);
    }

    [Fact]
    public async Task Profile_shows_the_account_and_saves_the_customer_sms_settings()
    {
        await SignInAsync("customer", "customer123");
        // IsCustomer set to true makes the profile include the customer's SMS section and its
        // checkbox.
        var cut = Render<ProfileUser>(p => p.Add(x => x.IsCustomer, true));
        cut.WaitForAssertion(() => Assert.Contains("customer@example.com", cut.Markup));
        Assert.Contains("0012345682", cut.Markup);
        // The mobile input starts with the stored number, which shows that the profile loaded the
        // customer record before the edit.
        Assert.Equal("09120000005", cut.Find("input[placeholder='تلفن همراه']").GetAttribute("value"));

        // The checkbox change, the new number and the save click run in one Act, so the save
        // submits both edits together.
        await Act(() =>
        {
            cut.Find("input[type=checkbox]").Change(false);
            cut.Find("input[placeholder='تلفن همراه']").Change("09351234567");
            cut.FindAll("button").Single(b => b.TextContent.Contains("ذخیره")).Click();
        });

        cut.WaitForAssertion(() => Assert.Contains("اطلاعات مربوط به ارسال پیامک ویرایش شد", Toasts));
        // The empty request reads the customer of the signed-in user; both fields must equal what
        // the form submitted.
        var saved = await Get<ICustomerService>().GetByUserIdAsync(new GetCustomerByUserIdRequest());
        Assert.Equal(("09351234567", false), (saved.PhoneNumber, saved.SmsEnable));
    }

    /// <summary>
    /// Creates a fresh support user, signs in as it, fills the three password inputs in order
    /// (current, new, confirmation) and submits. Using a new user keeps the seeded accounts'
    /// passwords unchanged. The user name is returned so the test can try both passwords
    /// afterwards.
    /// </summary>
    private async Task<(string UserName, IRenderedComponent<ChangePassword> Cut)> ChangePasswordAsync(string oldPassword, string newPassword, string confirm)
    {
        var user = await CreateUserAsync("پشتیبان");
        // CreateUserAsync leaves the session signed in as admin, so the new user must sign in
        // after it returns.
        await SignInAsync(user.UserName, "pass1234");
        var cut = Render<ChangePassword>();
        var inputs = cut.FindAll("input[type=password]");
        inputs[0].Input(oldPassword);
        inputs[1].Input(newPassword);
        inputs[2].Input(confirm);
        cut.Find("form").Submit();
        return (user.UserName, cut);
    }

    [Fact]
    public async Task Change_password_makes_the_new_password_sign_in_and_the_old_one_fail()
    {
        var (userName, cut) = await ChangePasswordAsync("pass1234", "newpass99", "newpass99");

        cut.WaitForAssertion(() => Assert.Contains("پسوورد با موفقیت تغییر داده شد", Toasts));
        // Signing in is the proof: the new password is accepted and the old one is refused.
        Assert.True((await SignInAsync(userName, "newpass99")).IsSuccess);
        Assert.False((await SignInAsync(userName, "pass1234")).IsSuccess);
    }

    [Fact]
    public async Task Change_password_refuses_a_mismatched_confirmation()
    {
        var (userName, cut) = await ChangePasswordAsync("pass1234", "newpass99", "other99");

        // The mismatch is reported in the form's own markup; no toast appears and the old password
        // still works, so nothing was changed.
        cut.WaitForAssertion(() => Assert.Contains("پسورد و تایید پسورد یکسان نیستند.", cut.Markup));
        Assert.Empty(Toasts);
        Assert.True((await SignInAsync(userName, "pass1234")).IsSuccess);
    }

    [Fact]
    public async Task A_change_the_server_refuses_shows_the_error_toast()
    {
        // A wrong current password passes the form's checks but is refused when submitted.
        var (userName, cut) = await ChangePasswordAsync("wrong-old", "newpass99", "newpass99");

        // The error toast begins with a fixed prefix followed by details, hence StartsWith rather
        // than an exact match.
        cut.WaitForAssertion(() => Assert.Contains(Toasts, t => t.StartsWith("تغییر پسوورد با خطا مواجه شد!")));
        Assert.DoesNotContain("پسوورد با موفقیت تغییر داده شد", Toasts);
        Assert.True((await SignInAsync(userName, "pass1234")).IsSuccess);
    }
}
