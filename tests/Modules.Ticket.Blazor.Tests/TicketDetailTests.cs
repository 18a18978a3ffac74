/*
 * Renders the ticket detail page, its side info, and the card's quick view and navigation, each
 * for a ticket just opened through TicketTestBase. The assertions wait with Wait because the page
 * loads the ticket, the licence and the chat after its first render. Navigation results are read
 * from the NavigationManager's Uri.
 */
using Bunit;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Pages.TicketDetail;

namespace Modules.Ticket.Blazor.Tests;

public class TicketDetailTests(GatewayFactory gateway) : TicketTestBase(gateway)
{
    [Fact]
    public async Task Detail_page_shows_the_side_info_and_the_chat_grouped_by_day()
    {
        // The second argument attaches a file with that name to the opening message.
        var ticket = await OpenTicketAsync("چاپگر کار نمی کند", "log.txt");

        var cut = Render<TicketDetail>(p => p.Add(x => x.TicketId, ticket.Id.ToString()).AddCascadingValue(Support));

        cut.WaitForAssertion(() =>
        {
            var text = cut.Markup;
            Assert.Contains("شرکت نمونه", text);                    // licence
            Assert.Contains("MLV-4F2A-91C7-0001", text);            // licence key
            Assert.Contains("1408/12/30", text);                    // expiry (fa-IR)
            Assert.Contains($"#{ticket.Code} - چاپگر کار نمی کند", text);   // code and title
            Assert.Contains("Full", text);                          // version type
            Assert.Contains("حسین", text);                          // owner
            // The chat groups messages by day, and a ticket opened just now falls into today's
            // group.
            Assert.Contains("امروز", text);                          // the chat's day group
            // Only leaf elements are counted, so ancestors whose text is also just the file name
            // are skipped. The name must appear twice, in the side info and in the chat.
            Assert.Equal(2, cut.FindAll("*").Count(e => e.TextContent.Trim() == "log.txt" && e.ChildElementCount == 0));
        }, Wait);
    }

    [Fact]
    public async Task Side_info_of_a_ticket_without_files_says_there_is_no_attachment()
    {
        var ticket = await OpenTicketAsync("بدون پیوست");

        var cut = Render<TicketDetail>(p => p.Add(x => x.TicketId, ticket.Id.ToString()).AddCascadingValue(Support));

        // The check is limited to the side info's own markup, so text elsewhere on the page cannot
        // satisfy it.
        cut.WaitForAssertion(() => Assert.Contains("پیوستی در حاضر وجود ندارد", cut.FindComponent<TicketSideInfo>().Markup), Wait);
    }

    [Fact]
    public async Task Quick_view_opens_the_ticket_detail_in_a_dialog()
    {
        var ticket = await OpenTicketAsync("نمایش سریع");

        var cut = Render<TicketCard>(p => p.Add(x => x.Ticket, ticket).Add(x => x.IsCustomer, true).AddCascadingValue(Customer));
        cut.Find("button[title='نمایش سریع']").Click();

        // The dialog hosts a TicketDetail component, and its markup must show the description
        // built from the ticket's title.
        cut.WaitForAssertion(() => Assert.Contains("شرح نمایش سریع", cut.FindComponent<TicketDetail>().Markup), Wait);
    }

    [Fact]
    public async Task The_card_menu_opens_the_detail_page_when_picked_twice()
    {
        var ticket = await OpenTicketAsync("جزئیات دوباره");
        var cut = Render<TicketCard>(p => p.Add(x => x.Ticket, ticket).Add(x => x.IsCustomer, true).AddCascadingValue(Customer));
        cut.Find("button[title='گزینه های بیشتر']").Click();

        // The detail item is picked twice, and after the second pick the Uri must be the ticket's
        // detail route with the list's page query.
        await Click(cut, "a", "جزئیات تیکت و پاسخ ها");
        await Click(cut, "a", "جزئیات تیکت و پاسخ ها");

        Assert.Contains($"/Ticketing/{ticket.Id}?CurrentPage=", Get<Microsoft.AspNetCore.Components.NavigationManager>().Uri);
    }

    [Fact]
    public async Task Back_arrow_returns_to_the_list_with_the_page_query_every_time()
    {
        var ticket = await OpenTicketAsync("بازگشت");
        var cut = Render<TicketDetail>(p => p.Add(x => x.TicketId, ticket.Id.ToString()).AddCascadingValue(Customer));
        var navigation = Get<Microsoft.AspNetCore.Components.NavigationManager>();
        cut.WaitForAssertion(() => Assert.Contains("شرح بازگشت", cut.Markup), Wait);

        // The first button is the back arrow. After two clicks the Uri must still be the list with
        // its CurrentPage query.
        cut.Find("button").Click();
        cut.Find("button").Click();

        cut.WaitForAssertion(() => Assert.StartsWith("http://localhost/Ticketing?CurrentPage=", navigation.Uri), Wait);
    }
}
