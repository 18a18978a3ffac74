/*
 * Tests the ticket list's new-ticket dialog with bUnit against a running gateway. OpenDialogAsync
 * signs in as the customer, renders the list inside a cascading string, opens the dialog and waits
 * until the third dropdown is filled. OpenFilledDialogAsync first creates one ticket type, one
 * system and one department as the manager, so the dropdowns contain known items, and then fills
 * every field. The tests then save and read the outcome from toasts, validation text and the
 * ticket cards.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Modules.Ticket.Blazor.Models.BaseInfo;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Utilities;

namespace Modules.Ticket.Blazor.Tests;

/// <summary>
/// Job 8: the "تیکت جدید" dialog of the ticket list, filled from base information and the customer's licences.
/// </summary>
public class NewTicketTests : ClientTestBase
{
    /// <summary>
    /// A short random tag keeps this test's titles apart from entries left by other tests, since
    /// dropdown items and cards are found by their text.
    /// </summary>
    private readonly string _tag = Guid.NewGuid().ToString("N")[..6];

    public NewTicketTests(GatewayFactory gateway) : base(gateway)
    {
        // Plans the upload module import with bUnit's JS interop; the state container and the
        // address put the list on page 1 with 30 per page.
        JSInterop.SetupModule("./js/upload.js");
        StateContainer.Set("TicketCurrentPage", 1);
        StateContainer.Set("TicketBucketSize", 30);
        Get<NavigationManager>().NavigateTo("/Ticketing?CurrentPage=1&BucketSize=30");
    }

    /// <summary>Signs in as the customer and opens the new-ticket dialog of the list.</summary>
    private async Task<IRenderedComponent<CascadingValue<string>>> OpenDialogAsync()
    {
        await SignInAsync("customer", "customer123");
        var cut = Render<CascadingValue<string>>(p => p.Add(c => c.Value, "مشتری").AddChildContent<Tickets.Tickets>());
        await Click(cut, "button", "تیکت جدید");
        // The dialog is usable only once the third dropdown shows its item, so every test waits
        // for that item before going on.
        cut.WaitForAssertion(() => Assert.Equal("شرکت نمونه", cut.FindAll("form .dropdownComponent")[2].QuerySelector("button.dropdown-item")!.TextContent), Wait);
        return cut;
    }

    private static Task Save(IRenderedComponent<CascadingValue<string>> cut) => Click(cut, "button", "ذخیره");

    /// <summary>Adds a ticket type, a system and a department as the manager, then fills every field of the dialog.</summary>
    private async Task<IRenderedComponent<CascadingValue<string>>> OpenFilledDialogAsync()
    {
        // The base information must be created before OpenDialogAsync, which switches the session
        // to the customer.
        await SignInAsync("manager", "manager123");
        // Each title prefix reappears below in the dropdown picked at index 0, 1 or 3.
        foreach (var (kind, name) in new[] { (100002, "نوع"), (100001, "سیستم"), (100003, "دپارتمان") })
            await Get<IBaseInfoService>().CreateAsync(new CreateBaseInfoRequest { BaseInfos = [new BaseInfo { Title = $"{name} {_tag}", EnumId = kind }] });
        var cut = await OpenDialogAsync();
        await cut.InvokeAsync(() =>
        {
            cut.Find("#TicketTitle").Change("عنوان " + _tag);
            cut.Find("#TicketOwnerName").Change("رضا");
            // Items are matched by exact text, so the tag must match exactly; index 2 takes the
            // item that OpenDialogAsync waited for.
            foreach (var (index, text) in new[] { (0, "نوع " + _tag), (1, "سیستم " + _tag), (2, "شرکت نمونه"), (3, "دپارتمان " + _tag) })
                cut.FindAll("form .dropdownComponent")[index].QuerySelectorAll("button.dropdown-item").First(b => b.TextContent == text).Click();
        });
        return cut;
    }

    [Fact]
    public async Task A_customer_sends_a_ticket_with_two_attachments_and_sees_it_in_the_list()
    {
        var cut = await OpenFilledDialogAsync();
        await cut.InvokeAsync(() => cut.FindComponent<InputFile>().UploadFiles(
            InputFileContent.CreateFromText("یک", "a.txt"), InputFileContent.CreateFromText("دو", "b.txt")));
        // The two chosen files are listed in upload order before saving.
        cut.WaitForAssertion(() => Assert.Equal(["a.txt", "b.txt"], cut.FindAll("ol li").Select(li => li.TextContent.Trim())), Wait);
        await Save(cut);

        cut.WaitForAssertion(() => Assert.True(Toasted("تیکت شما با موافقیت ارسال گردید")), Wait);
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".ticket-card"), c => c.TextContent.Contains("عنوان " + _tag)), Wait);
        var card = cut.FindAll(".ticket-card").First(c => c.TextContent.Contains("عنوان " + _tag));
        // The card's toolbar count shows the two attachments sent with the ticket.
        Assert.Equal("2", card.QuerySelector("button.card-toolbar-button small")!.TextContent.Trim());
        Assert.Contains("نوع " + _tag, card.TextContent);
    }

    [Fact]
    public async Task A_save_the_gateway_refuses_shows_the_error_and_frees_the_button()
    {
        var cut = await OpenFilledDialogAsync();

        // Logging out after the dialog is filled makes the gateway refuse the save.
        await Get<AuthService>().Logout();
        await Save(cut);

        cut.WaitForAssertion(() => Assert.True(Toasted(" با خطا مواجه گردید")), Wait);
        Assert.False(Toasted("تیکت شما با موافقیت ارسال گردید"));
        // After the failure the save button must lose its disabled attribute so the user can try
        // again.
        cut.WaitForAssertion(() => Assert.False(cut.FindAll("button").First(b => b.TextContent.Contains("ذخیره")).HasAttribute("disabled")), Wait);
    }

    [Fact]
    public async Task Empty_fields_show_the_messages_of_the_code()
    {
        var cut = await OpenDialogAsync();

        await Save(cut);
        // Missing fields show their messages in the markup. Once the title and sender name are
        // filled, the next missing field is reported by a toast instead.
        cut.WaitForAssertion(() => Assert.Contains("ورود عنوان تیکت الزامی می باشد", cut.Markup), Wait);
        Assert.Contains("ورود نام ارسال کننده تیکت الزامی می باشد", cut.Markup);

        await cut.InvokeAsync(() => { cut.Find("#TicketTitle").Change("عنوان"); cut.Find("#TicketOwnerName").Change("رضا"); });
        await Save(cut);
        cut.WaitForAssertion(() => Assert.True(Toasted("ورودنوع تیکت الزامی است")), Wait);
        Assert.DoesNotContain("ورود عنوان تیکت الزامی می باشد", cut.Markup);
    }

    [Fact]
    public async Task More_than_five_files_at_once_are_refused()
    {
        var cut = await OpenDialogAsync();

        await cut.InvokeAsync(() => cut.FindComponent<InputFile>().UploadFiles(
            Enumerable.Range(1, 6).Select(i => InputFileContent.CreateFromText("x", $"f{i}.txt")).ToArray()));

        cut.WaitForAssertion(() => Assert.True(Toasted("تعداد انتخاب فایل چندتایی حداکثر 5 عدد میباشد.")), Wait);
        // Six files are refused as a whole, so none of them is listed.
        Assert.Empty(cut.FindAll("ol li"));
    }
}
