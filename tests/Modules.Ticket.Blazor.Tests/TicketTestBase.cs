using Melvelin.Shared.FileStoring.AbpBlobs;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Cases;
using Modules.Ticket.Tickets;

namespace Modules.Ticket.Blazor.Tests;

/// <summary>
/// Tickets for the detail, action and attachment tests: the customer opens one through ITicketService,
/// with the given files on its opening case.
/// </summary>
public abstract class TicketTestBase(GatewayFactory gateway) : ClientTestBase(gateway)
{
    protected const string Customer = "مشتری", Support = "پشتیبان";

    protected static UploadBase64Request Files(params string[] names) => new()
    {
        FileAttributes = names.Select(n => new Blob64Request { FileName = n, FileBase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(n)) }).ToList()
    };

    protected async Task<TicketResponse> OpenTicketAsync(string title, params string[] files)
    {
        await SignInAsync("customer", "customer123");
        return await Get<ITicketService>().CreateAsync(new CreateTicketRequest
        {
            Title = title, OwnerName = "حسین", Description = "شرح " + title,
            LicenseId = Guid.Parse("d1000000-0000-0000-0000-000000000001"), UploadFile = Files(files)
        });
    }

    protected Task<TicketResponse> TicketAsync(Guid id) => Get<ITicketService>().GetAsync(new GetTicketByIdRequest { Id = id });

    /// <summary>The ticket once <paramref name="done"/> holds for it, or as it is after 10 seconds.</summary>
    protected async Task<TicketResponse> TicketWhenAsync(Guid id, Func<TicketResponse, bool> done)
    {
        var ticket = await TicketAsync(id);
        for (var i = 0; i < 50 && !done(ticket); i++)
        {
            await Task.Delay(200);
            ticket = await TicketAsync(id);
        }
        return ticket;
    }

    protected Task<CaseResponse> AddCaseAsync(Guid ticketId, string text, int type, int status, Guid? referralUserId = null) =>
        Get<ICaseService>().CreateAsync(new CreateCaseRequest { TicketId = ticketId, Description = text, Type = type, Status = status, ReferralUserId = referralUserId });
}
