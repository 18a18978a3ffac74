/*
 * Each test opens its own tickets titled with a random tag and counts only the cards containing
 * that tag, so tickets from other tests do not change the counts. RenderTickets wraps the list in
 * a CascadingValue carrying a role title, and that title decides which tabs appear. Tabs, Cards
 * and Filter read and drive the rendered list.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Models.Licenses;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Utilities;
using Modules.Ticket.Cases;
using Modules.Ticket.Tickets;

namespace Modules.Ticket.Blazor.Tests;

/// <summary>
/// Jobs 6 and 7: the ticket list with its tabs per role, paging, refresh and the text/status filter.
/// AllTab keeps its page in the static StateContainer, which each test sets before it opens the list.
/// </summary>
public class TicketListTests : ClientTestBase
{
    /// <summary>
    /// Six hex characters of a new Guid, taken per test instance, keep titles distinct across tests
    /// and runs.
    /// </summary>
    private readonly string _tag = Guid.NewGuid().ToString("N")[..6];

    public TicketListTests(GatewayFactory gateway) : base(gateway)
    {
        // The static page state outlives each test, so it is reset here together with the URL. A
        // test that changes the bucket size puts it back at the end.
        StateContainer.Set("TicketCurrentPage", 1);
        StateContainer.Set("TicketBucketSize", 30);
        Get<NavigationManager>().NavigateTo("/Ticketing?CurrentPage=1&BucketSize=30");
    }

    /// <summary>
    /// Internal and static, so another test context can render the list for a role in the same way.
    /// </summary>
    internal static IRenderedComponent<CascadingValue<string>> RenderTickets(BunitContext context, string roleTitle) =>
        context.Render<CascadingValue<string>>(p => p.Add(c => c.Value, roleTitle).AddChildContent<Tickets.Tickets>());

    /// <summary>Signs in as the customer and opens a ticket on their first licence.</summary>
    private async Task<TicketResponse> OpenTicketAsync(string title, string user = "customer")
    {
        await SignInAsync(user, "customer123");
        // The ticket goes on the first of up to 100 licences. Value throws if that licence has no
        // Id.
        var licence = (await Get<ICustomerLicenseService>().GetPaginatedAsync(new GetCustomerLicensePaginatedRequest { MaxResultCount = 100 })).Items.First();
        return await Get<ITicketService>().CreateAsync(new CreateTicketRequest { Title = title, OwnerName = "رضا", LicenseId = licence.Id!.Value });
    }

    /// <summary>
    /// Signs in as manager and records a referral case for support1, leaving the session as
    /// manager. The type and status numbers are used as they stand.
    /// </summary>
    private async Task ReferAsync(Guid ticketId)
    {
        await SignInAsync("manager", "manager123");
        await Get<ICaseService>().CreateAsync(new CreateCaseRequest
        {
            TicketId = ticketId, Type = 120004, Status = 110004, Description = "بررسی",
            ReferralUserId = Guid.Parse("b1000000-0000-0000-0000-000000000003") // support1
        });
    }

    private static string[] Tabs(IRenderedComponent<CascadingValue<string>> cut) =>
        cut.FindAll("button.tab-button, button.active-tab-button").Select(b => b.TextContent).ToArray();

    private static int Cards(IRenderedComponent<CascadingValue<string>> cut, string text) =>
        cut.FindAll(".ticket-card").Count(c => c.TextContent.Contains(text));

    /// <summary>
    /// Types the search text, picks the status by its exact label and applies the filter, all
    /// inside InvokeAsync so the events run on the renderer's dispatcher.
    /// </summary>
    private static Task Filter(IRenderedComponent<CascadingValue<string>> cut, string text, string status) => cut.InvokeAsync(() =>
    {
        cut.Find(".search-input input").Input(text);
        cut.FindAll(".dropdownComponent button.dropdown-item").First(b => b.TextContent.Trim() == status).Click();
        cut.FindAll("button").First(b => b.TextContent.Contains("اعمال فیلتر")).Click();
    });

    [Fact]
    public async Task A_customer_sees_only_their_own_tickets_without_tabs()
    {
        // Another customer's ticket with the same tag must not appear in this customer's list.
        await OpenTicketAsync("دیگری " + _tag, "customer2");
        await OpenTicketAsync("خودم " + _tag);

        var cut = RenderTickets(this, "مشتری");

        cut.WaitForAssertion(() => Assert.Equal(1, Cards(cut, "خودم " + _tag)), Wait);
        Assert.Equal(0, Cards(cut, "دیگری " + _tag));
        Assert.Empty(Tabs(cut));
    }

    [Fact]
    public async Task A_signed_out_list_goes_to_sign_in_and_still_renders()
    {
        await OpenTicketAsync("خروج " + _tag);
        // After logout the list redirects to /Login but still renders its filter markup.
        await Get<AuthService>().Logout();

        var cut = RenderTickets(this, "مشتری");

        cut.WaitForAssertion(() => Assert.EndsWith("/Login", Uri), Wait);
        cut.WaitForAssertion(() => Assert.Contains("فیلتر", cut.Markup), Wait);
    }

    [Fact]
    public async Task Support_sees_the_tickets_referred_to_them_and_refreshes_them()
    {
        await ReferAsync((await OpenTicketAsync("ارجاعی " + _tag)).Id);
        await OpenTicketAsync("بدون ارجاع " + _tag);
        await SignInAsync("support1", "support123");

        var cut = RenderTickets(this, "پشتیبان");
        cut.WaitForAssertion(() => Assert.Equal(1, Cards(cut, "ارجاعی " + _tag)), Wait);
        Assert.Equal(["ارجاع به من"], Tabs(cut));
        Assert.Equal(0, Cards(cut, "بدون ارجاع " + _tag));

        await ReferAsync((await OpenTicketAsync("ارجاع دوم " + _tag)).Id);
        // ReferAsync left the session as manager, so support1 signs in again before the refresh.
        await SignInAsync("support1", "support123");
        await Click(cut, "button[title='بروزرسانی']", "");
        cut.WaitForAssertion(() => Assert.Equal(1, Cards(cut, "ارجاع دوم " + _tag)), Wait);
        cut.WaitForAssertion(() => Assert.Contains("با موفقیت بروزرسانی شد", Toasts), Wait);
    }

    [Fact]
    public async Task The_admin_sees_all_tickets_and_the_manager_both_tabs()
    {
        await OpenTicketAsync("همه " + _tag);
        await SignInAsync("admin", "admin123");
        var admin = RenderTickets(this, "مدیر سیستم");
        admin.WaitForAssertion(() => Assert.Equal(1, Cards(admin, "همه " + _tag)), Wait);
        Assert.Equal(["همه تیکت ها"], Tabs(admin));

        await SignInAsync("manager", "manager123");
        var manager = RenderTickets(this, "مدیر پشتیبانی");
        // The manager gets both tabs in this order, while the admin only gets the all-tickets tab.
        Assert.Equal(["ارجاع به من", "همه تیکت ها"], Tabs(manager));
        // The manager's list shows the ticket only after switching to the all-tickets tab.
        await Click(manager, "button", "همه تیکت ها");
        manager.WaitForAssertion(() => Assert.Equal(1, Cards(manager, "همه " + _tag)), Wait);
    }

    [Fact]
    public async Task The_filter_narrows_by_text_and_status_and_the_reset_shows_all()
    {
        await ReferAsync((await OpenTicketAsync("در حال بررسی " + _tag)).Id);
        await OpenTicketAsync("باز " + _tag);
        await SignInAsync("admin", "admin123");
        var cut = RenderTickets(this, "مدیر سیستم");
        cut.WaitForAssertion(() => Assert.Equal(2, Cards(cut, _tag)), Wait);

        await Filter(cut, _tag, "باز");
        cut.WaitForAssertion(() => Assert.Single(cut.FindAll(".ticket-card")), Wait);
        Assert.Equal(1, Cards(cut, "باز " + _tag));

        await Filter(cut, _tag, "در حال بررسی");
        cut.WaitForAssertion(() => Assert.Equal(1, Cards(cut, "در حال بررسی " + _tag)), Wait);
        Assert.Single(cut.FindAll(".ticket-card"));

        await cut.InvokeAsync(() => cut.Find("button[title='پاک کردن همه فیلتر ها']").Click());
        // Clearing the filters brings back more cards than the two tagged ones, so neither filter
        // applies any longer.
        cut.WaitForAssertion(() => Assert.True(cut.FindAll(".ticket-card").Count > 2), Wait);
        Assert.Equal(2, Cards(cut, _tag));
    }

    [Fact]
    public async Task A_filter_without_results_leaves_no_page_links()
    {
        await OpenTicketAsync("یافته " + _tag);
        await SignInAsync("admin", "admin123");
        var cut = RenderTickets(this, "مدیر سیستم");
        cut.WaitForAssertion(() => Assert.Equal(1, Cards(cut, _tag)), Wait);
        Assert.NotEmpty(cut.FindAll(".grid-pagination a.page-link"));

        // Unmatched text with the show-all status leaves no cards and no page links.
        await Filter(cut, "ناموجود " + _tag, "نمایش همه");
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".ticket-card")), Wait);
        Assert.Empty(cut.FindAll(".grid-pagination a.page-link"));
    }

    [Fact]
    public async Task Paging_follows_the_bucket_size_and_a_filter_starts_again_at_page_one()
    {
        // 31 tickets is one more than the bucket size of 30. Newest comes first, so ticket 30 is
        // on page 1 and ticket 0 moves to page 2.
        for (var i = 0; i < 31; i++) await OpenTicketAsync($"صفحه {i} {_tag}");
        await SignInAsync("admin", "admin123");
        var cut = RenderTickets(this, "مدیر سیستم");
        cut.WaitForAssertion(() => Assert.Equal(30, cut.FindAll(".ticket-card").Count), Wait);
        Assert.Equal(1, Cards(cut, $"صفحه 30 {_tag}"));

        await Click(cut, ".grid-pagination a.page-link", "2");
        cut.WaitForAssertion(() => Assert.Equal(0, Cards(cut, $"صفحه 30 {_tag}")), Wait);
        Assert.Equal(1, Cards(cut, $"صفحه 0 {_tag}"));

        // Applying a filter starts again at page 1, which shows 30 tagged cards including ticket
        // 30.
        await Filter(cut, _tag, "نمایش همه");
        cut.WaitForAssertion(() => Assert.Equal(30, Cards(cut, _tag)), Wait);
        Assert.Equal(1, Cards(cut, $"صفحه 30 {_tag}"));

        // A bucket size of 50 fits all 31 tagged tickets on one page.
        await cut.InvokeAsync(() => cut.Find(".table-pagination-info select").Change("50"));
        cut.WaitForAssertion(() => Assert.Equal(31, Cards(cut, _tag)), Wait);
        // Puts the static bucket size back so later tests start at 30.
        StateContainer.Set("TicketBucketSize", 30);
    }

    [Fact]
    public async Task A_tab_the_new_role_does_not_have_loses_its_button()
    {
        await SignInAsync("manager", "manager123");
        var cut = RenderTickets(this, "مدیر پشتیبانی");
        Assert.Equal(["ارجاع به من", "همه تیکت ها"], Tabs(cut));

        // Re-rendering with the admin title must remove the referral tab that the admin role does
        // not have.
        cut.Render(p => p.Add(c => c.Value, "مدیر سیستم").AddChildContent<Tickets.Tickets>());

        Assert.Equal(["همه تیکت ها"], Tabs(cut));
    }

    [Fact]
    public async Task The_spinner_stays_when_loading_starts_again_during_its_fade_out()
    {
        var cut = Render<Components.Loading>(p => p.Add(x => x.IsLoading, true));
        // The sequence true, false, true starts a fade-out and then restarts loading during it.
        cut.Render(p => p.Add(x => x.IsLoading, false));
        cut.Render(p => p.Add(x => x.IsLoading, true));

        await Task.Delay(600);

        // After the delay exactly one spinner element must remain, so the earlier fade-out does
        // not hide the restarted spinner.
        Assert.Single(cut.FindAll(".fadein-loading"));
    }
}
