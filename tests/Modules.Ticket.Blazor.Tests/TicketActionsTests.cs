/*
 * Drives the ticket action components and checks the saved ticket through the service: the
 * customer message with a file, the support reply, the referral, the close, cancel and end
 * actions, the card menu, and the detail page buttons. TicketTestBase supplies OpenTicketAsync to
 * create a ticket and TicketWhenAsync. These tests use TicketWhenAsync to re-read the ticket until
 * a predicate holds, since the save happens after the click returns. The role strings Customer and
 * Support are cascaded into the components that depend on the caller's role.
 */
using Bunit;
using Microsoft.AspNetCore.Components.Forms;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Pages.TicketDetail;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Cases;
using Modules.Ticket.Tickets;

namespace Modules.Ticket.Blazor.Tests;

public class TicketActionsTests(GatewayFactory gateway) : TicketTestBase(gateway)
{
    [Fact]
    public async Task Customer_sends_a_new_message_with_a_file()
    {
        var ticket = await OpenTicketAsync("پیام مشتری");

        var cut = Render<NewMessageCustomer>(p => p.Add(x => x.TicketId, ticket.Id));
        cut.Find("textarea").Input("سلام، هنوز مشکل دارم");
        // The test waits until the uploaded file name is listed before it clicks send, so the
        // attachment is included in the message.
        cut.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("متن", "shot.txt"));
        cut.WaitForAssertion(() => Assert.Contains("shot.txt", cut.Markup), Wait);
        cut.FindAll("button").First(b => b.TextContent.Contains("ارسال پیام")).Click();

        // The ticket is re-read until its last case description differs from the opening case.
        // That case must then have the typed text, the Send status and one attachment.
        var saved = await TicketWhenAsync(ticket.Id, t => t.LastCase.Description != ticket.LastCase.Description);
        Assert.Equal(("سلام، هنوز مشکل دارم", (int)CaseStatuses.Send, 1), (saved.LastCase.Description, saved.LastCase.Status, saved.TicketAttachments));
    }

    [Fact]
    public async Task A_file_too_large_to_read_is_not_listed_with_the_next_one()
    {
        var ticket = await OpenTicketAsync("فایل بزرگ");
        var cut = Render<NewMessageCustomer>(p => p.Add(x => x.TicketId, ticket.Id));

        // An 11 × 1024 × 1024 = 11,534,336 byte file makes reading throw IOException. The next,
        // small upload must then list only itself, so the failed file leaves no entry behind.
        Assert.Throws<IOException>(() => cut.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary(new byte[11 * 1024 * 1024], "big.zip")));
        cut.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("متن", "shot.txt"));

        Assert.Contains("shot.txt", cut.Markup);
        Assert.DoesNotContain("big.zip", cut.Markup);
    }

    [Fact]
    public async Task Support_replies_with_a_task_number_and_the_ticket_goes_pending()
    {
        var ticket = await OpenTicketAsync("پاسخ پشتیبان");
        await SignInAsync("manager", "manager123");

        var cut = Render<NewMessageSupport>(p => p.Add(x => x.TicketId, ticket.Id));
        cut.Find("textarea").Input("بررسی شد");
        cut.Find("#TaskNumber").Change("T-7");
        cut.FindAll("button").First(b => b.TextContent.Contains("ارسال پیام")).Click();

        // The test waits until the last case carries a task. The reply is then saved with the
        // Reply case status, and the ticket moves to Pending.
        var saved = await TicketWhenAsync(ticket.Id, t => t.LastCase.Task != null);
        Assert.Equal(("T-7", (int)CaseStatuses.Reply, (int)TicketStatuses.Pending), (saved.LastCase.Task, saved.LastCase.Status, saved.Status));
    }

    [Fact]
    public async Task Referral_puts_the_ticket_in_the_experts_inbox_and_in_the_chat()
    {
        var ticket = await OpenTicketAsync("ارجاع");
        await SignInAsync("manager", "manager123");

        var cut = Render<NewReferralSupport>(p => p.Add(x => x.TicketId, ticket.Id));
        // The expert list loads asynchronously, so finding and clicking the expert's dropdown item
        // is retried inside WaitForAssertion until it succeeds.
        cut.WaitForAssertion(() => cut.FindAll("button.dropdown-item").First(b => b.TextContent.Contains("رضا کریمی")).Click(), Wait);
        cut.Find("textarea").Input("لطفا بررسی کنید");
        // Of the buttons whose trimmed text is exactly the referral label, the last one is clicked
        // as the submit.
        cut.FindAll("button").Last(b => b.TextContent.Trim() == "ارجاع").Click();

        // The test waits until the ticket has a referral, then requires the last case to be in the
        // referred status.
        Assert.Equal((int)CaseStatuses.Reffered, (await TicketWhenAsync(ticket.Id, t => t.LastReferal != null)).LastCase.Status);
        await SignInAsync("support1", "support123");
        // As the referred expert, the ticket must appear in their referral inbox. MaxResultCount
        // of 100 keeps it within one page among other tests' tickets.
        var inbox = await Get<ITicketService>().GetReferrTicketPaginatedAsync(new GetReferrTicketPaginatedRequest { MaxResultCount = 100 });
        Assert.Contains(inbox.Items, t => t.Id == ticket.Id);
        await SignInAsync("customer", "customer123");
        // Rendered for the customer, the chat must show the referral notice naming the referring
        // manager and the expert.
        var chat = Render<TicketDetailChat>(p => p.Add(x => x.TicketId, ticket.Id).AddCascadingValue(Customer));
        chat.WaitForAssertion(() => Assert.Contains("تیکت توسط مریم احمدی به رضا کریمی ارجاع داده شد.", chat.Markup), Wait);
    }

    [Theory]
    [InlineData("customer", "customer123", true, "بستن تیکت", TicketStatuses.CLOSED, CaseStatuses.DoneCustomer)]
    [InlineData("customer", "customer123", true, "ابطال تیکت", TicketStatuses.CANCELLED, CaseStatuses.New)]
    [InlineData("manager", "manager123", false, "اتمام توسط کارشناس", TicketStatuses.CLOSED, CaseStatuses.DoneSupport)]
    public async Task Close_cancel_and_end_take_effect_after_the_confirmation(string user, string password, bool customer, string action, TicketStatuses status, CaseStatuses lastCase)
    {
        var ticket = await OpenTicketAsync(action);
        await SignInAsync(user, password);

        var cut = Render<TicketCard>(p => p.Add(x => x.Ticket, ticket).Add(x => x.IsCustomer, customer));
        cut.Find("button[title='گزینه های بیشتر']").Click();
        cut.FindAll("a").First(a => a.TextContent.Contains(action)).Click();
        // The action takes effect only after the confirmation button is clicked; this is matched
        // on its exact trimmed text.
        cut.FindAll("button").First(b => b.TextContent.Trim() == "تایید").Click();

        // Both statuses must match before the ticket is returned, since they may be written at
        // different moments.
        var saved = await TicketWhenAsync(ticket.Id, t => t.Status == (int)status && t.LastCase.Status == (int)lastCase);
        Assert.Equal(((int)status, (int)lastCase), (saved.Status, saved.LastCase.Status));
    }

    [Fact]
    public async Task Menus_offer_customer_and_staff_actions_and_a_cancelled_ticket_only_its_details()
    {
        var ticket = await OpenTicketAsync("منو");
        // Renders a fresh menu for the given ticket and role, and returns the item labels in
        // order, so Assert.Equal also checks their order.
        string[] Menu(TicketResponse t, bool customer)
        {
            var cut = Render<TicketCardMoreMenu>(p => p.Add(x => x.Ticket, t).Add(x => x.IsCustomer, customer));
            return cut.FindAll("a span").Select(s => s.TextContent.Trim()).ToArray();
        }

        Assert.Equal(["پیام جدید", "ابطال تیکت", "بستن تیکت", "جزئیات تیکت و پاسخ ها"], Menu(ticket, true));
        Assert.Equal(["پاسخ به مشتری", "ارجاع به کارشناس", "اتمام توسط کارشناس", "جزئیات تیکت و پاسخ ها"], Menu(ticket, false));
        // The status is changed through the service directly. The ticket is then re-read because
        // the menu builds its items from the TicketResponse passed to it.
        await Get<ITicketService>().ChangeStatus(new ChangeTicketStatusRequest { Id = ticket.Id, Status = TicketStatuses.CANCELLED });
        Assert.Equal(["جزئیات تیکت و پاسخ ها"], Menu(await TicketAsync(ticket.Id), true));
    }

    [Fact]
    public async Task A_closed_ticket_hides_the_reply_referral_and_new_message_buttons()
    {
        var ticket = await OpenTicketAsync("بسته");
        // Renders the detail page with the role cascaded in and waits for the ticket code header.
        // It returns the non-empty button labels joined with "|" for containment checks.
        string Buttons(string role)
        {
            var cut = Render<TicketDetail>(p => p.Add(x => x.TicketId, ticket.Id.ToString()).AddCascadingValue(role));
            cut.WaitForAssertion(() => Assert.Contains($"#{ticket.Code}", cut.Markup), Wait);
            return string.Join("|", cut.FindAll("button").Select(b => b.TextContent.Trim()).Where(t => t.Length > 0));
        }
        Assert.Contains("پیام جدید", Buttons(Customer));

        // Records a finishing case by the customer and then sets CLOSED, which reproduces a
        // customer-closed ticket without going through the UI.
        await AddCaseAsync(ticket.Id, "اتمام تیکت توسط مشتری", 120002, (int)CaseStatuses.DoneCustomer);
        await Get<ITicketService>().ChangeStatus(new ChangeTicketStatusRequest { Id = ticket.Id, Status = TicketStatuses.CLOSED });

        Assert.DoesNotContain("پیام جدید", Buttons(Customer));
        await SignInAsync("manager", "manager123");
        var staff = Buttons(Support);
        Assert.DoesNotContain("پاسخ به مشتری", staff);
        Assert.DoesNotContain("ارجاع به کارشناس", staff);
        // Staff still get the attachments button on a closed ticket.
        Assert.Contains("نمایش همه پیوست ها", staff);
    }

    [Fact]
    public async Task Closing_the_reply_dialog_without_sending_shows_no_error()
    {
        var ticket = await OpenTicketAsync("انصراف");
        var errors = new List<object>();
        // Collects the message part of every MessageBox publication while the subscription lives;
        // it is disposed when the test ends.
        using var _ = MessageBox.Change().Subscribe(m => errors.Add(m.Item2));

        var cut = Render<TicketCard>(p => p.Add(x => x.Ticket, ticket).Add(x => x.IsCustomer, true));
        cut.Find("button[title='گزینه های بیشتر']").Click();
        cut.FindAll("a").First(a => a.TextContent.Contains("پیام جدید")).Click();
        cut.FindAll("button").First(b => b.TextContent.Trim() == "بستن").Click();

        // No published message may equal the error text exactly.
        Assert.DoesNotContain("با خطا مواجه شد", errors);
    }
}
