/*
 * Creates a ticket with two files and adds a case with a third, then renders ShowAllAttachments
 * and checks that all three names are listed. It clicks one per-file download button and then the
 * download-all button. It reads the downloadBase64File calls: one from the first click and three
 * more from the second, each with a file name and base64 content. The content check relies on each
 * fixture file's text being its own name.
 */
using Bunit;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Cases;

namespace Modules.Ticket.Blazor.Tests;

public class AttachmentTests(GatewayFactory gateway) : TicketTestBase(gateway)
{
    [Fact]
    public async Task All_attachments_of_a_ticket_are_listed_and_download_one_by_one_or_all_together()
    {
        var ticket = await OpenTicketAsync("پیوست ها", "a.txt", "b.log");
        await Get<Services.ICaseService>().CreateAsync(new CreateCaseRequest
        {
            TicketId = ticket.Id, Description = "فایل سوم", Type = CaseType.Customer, Status = (int)CaseStatuses.Send, UploadFile = Files("c.pdf")
        });

        var cut = Render<ShowAllAttachments>(p => p.Add(x => x.TicketId, ticket.Id));
        cut.WaitForAssertion(() => Assert.Contains("c.pdf", cut.Markup), Wait);
        Assert.Contains("a.txt", cut.Markup);
        Assert.Contains("b.log", cut.Markup);

        // The per-file download button is found as the one with no text.
        await cut.InvokeAsync(() => cut.FindAll("button").First(b => b.TextContent.Trim() == "").Click());
        cut.WaitForAssertion(() => Assert.Single(JSInterop.Invocations["downloadBase64File"]), Wait);
        await cut.InvokeAsync(() => cut.FindAll("button").First(b => b.TextContent.Contains("دانلود همه")).Click());

        cut.WaitForAssertion(() => Assert.Equal(4, JSInterop.Invocations["downloadBase64File"].Count), Wait);
        var files = JSInterop.Invocations["downloadBase64File"].Skip(1).Select(i => ((string)i.Arguments[0]!, (string)i.Arguments[1]!));
        Assert.Equal(new[] { "a.txt", "b.log", "c.pdf" }, files.Select(f => f.Item1).Order());
        Assert.All(files, f => Assert.Equal(f.Item1, System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(f.Item2))));
    }
}
