// Stand-in for the ticketing gateway server: the in-memory data it keeps (accounts, roles, sessions,
// customers, licences, base-info entries, tickets, cases and stored files). Seeded from appsettings "Seed".
namespace TicketingGateway;

/// <summary>
/// Role titles and the numbers of the client's contracts: Modules.Ticket.Tickets.TicketStatuses
/// (Open/ToDo, Pending/InProgress/WAIT_EXPERT, Close/CLOSED/Done, Deactivated/CANCELLED/Canceled),
/// Modules.Ticket.Cases.CaseStatuses and the case types of CaseType/TicketAction.
/// </summary>
public static class Codes
{
    public const string Admin = "مدیر سیستم", SupportManager = "مدیر پشتیبانی", Support = "پشتیبان", Customer = "مشتری";

    public const int TicketOpen = 130001, TicketPending = 130002, TicketClosed = 130003, TicketCancelled = 130005;
    public const int CaseNew = 110001, CaseReply = 110002, CaseSend = 110003, CaseReferred = 110004, CaseDoneSupport = 110005, CaseDoneCustomer = 110006;
    public const int TypeCustomer = 120001, TypeEnd = 120002, TypeSupport = 120003, TypeReferral = 120004;
}

public class Role { public Guid Id; public string Title = ""; public string? Description; }

public class Account
{
    public Guid Id; public string UserName = ""; public string Password = "";
    public string? FirstName, LastName, Email, NationalCode, Mobile;
    public bool IsActive = true; public DateTime? EndValidDate;
    public List<Guid> RoleIds = new(); public DateTime CreationTime;
    public string FullName => $"{FirstName} {LastName}".Trim();
}

public class Session { public string Id = ""; public Guid UserId; public string RefreshToken = ""; public DateTime RefreshExpires; }

public class Customer { public Guid Id; public Guid UserId; public string? PhoneNumber; public bool SmsEnable; }

public class Licence
{
    public Guid Id; public Guid CustomerId; public string Title = ""; public string LicenseKey = "";
    public DateTime Expires; public int? VersionTypeEnumerationId; public string? FileName; public string? Data;
}

public class BaseInfo { public Guid Id; public int EnumId; public string Title = ""; public DateTime CreationTime; }

public class Ticket
{
    public Guid Id; public long Code; public string Title = "", OwnerName = ""; public string? Description;
    public Guid? TypeBaseInfoId, SystemTypeBaseInfoId, DepartmentBaseInfoId; public Guid LicenseId;
    public int Status; public Guid CreatorId; public DateTime CreationTime;
}

public class Case
{
    public Guid Id; public Guid TicketId; public string? Description; public string? Task;
    public int Type, Status; public Guid? ReferralUserId; public Guid CreatorId; public DateTime CreationTime;
}

public class Blob { public Guid Id; public Guid ParentId; public string FileName = "", FileType = ""; public byte[] Content = []; public DateTime CreationTime; }

/// <summary>All gateway data, kept in memory; callers lock <see cref="Sync"/> around reads and writes.</summary>
public class Store
{
    public object Sync { get; } = new();
    public List<Role> Roles { get; } = new();
    public List<Account> Accounts { get; } = new();
    public List<Session> Sessions { get; } = new();
    public List<Customer> Customers { get; } = new();
    public List<Licence> Licences { get; } = new();
    public List<BaseInfo> BaseInfos { get; } = new();
    public List<Ticket> Tickets { get; } = new();
    public List<Case> Cases { get; } = new();
    public List<Blob> Blobs { get; } = new();
    long _lastCode = 1000;

    public Store(IConfiguration configuration)
    {
        var seed = configuration.GetSection("Seed");
        foreach (var r in seed.GetSection("Roles").GetChildren())
            Roles.Add(new Role { Id = Guid.Parse(r["Id"]!), Title = r["Title"]!, Description = r["Description"] });
        foreach (var a in seed.GetSection("Accounts").GetChildren())
            Accounts.Add(new Account
            {
                Id = Guid.TryParse(a["Id"], out var id) ? id : Guid.NewGuid(),
                UserName = a["UserName"]!, Password = a["Password"]!,
                FirstName = a["FirstName"], LastName = a["LastName"], Email = a["Email"],
                NationalCode = a["NationalCode"], Mobile = a["Mobile"],
                RoleIds = a.GetSection("Roles").GetChildren().Select(t => Roles.First(r => r.Title == t.Value).Id).ToList(),
                CreationTime = DateTime.Today.AddDays(-30).AddMinutes(Accounts.Count)
            });
        foreach (var c in seed.GetSection("Customers").GetChildren())
        {
            var customer = new Customer
            {
                Id = Guid.Parse(c["Id"]!), UserId = Accounts.First(a => a.UserName == c["UserName"]).Id,
                PhoneNumber = c["PhoneNumber"], SmsEnable = c.GetValue<bool>("SmsEnable")
            };
            Customers.Add(customer);
            foreach (var l in c.GetSection("Licenses").GetChildren())
                Licences.Add(new Licence
                {
                    Id = Guid.Parse(l["Id"]!), CustomerId = customer.Id, Title = l["Title"]!, LicenseKey = l["LicenseKey"]!,
                    Expires = l.GetValue<DateTime>("Expires"), VersionTypeEnumerationId = l.GetValue<int?>("VersionTypeEnumerationId"),
                    FileName = l["FileName"], Data = l["Data"]
                });
        }
    }

    public long NextCode() => ++_lastCode;

    public List<string> RoleTitles(Account a) => Roles.Where(r => a.RoleIds.Contains(r.Id)).Select(r => r.Title).ToList();
    public bool HasRole(Account a, params string[] titles) => RoleTitles(a).Any(titles.Contains);
    public Account? Account(Guid? id) => Accounts.FirstOrDefault(a => a.Id == id);
    public Customer? CustomerOf(Account a) => Customers.FirstOrDefault(c => c.UserId == a.Id);

    /// <summary>Customers see only tickets they opened or that are on their licences; staff see all.</summary>
    public bool CanSee(Account me, Ticket t)
    {
        if (!HasRole(me, Codes.Customer)) return true;
        var customer = CustomerOf(me);
        return t.CreatorId == me.Id || Licences.Any(l => l.Id == t.LicenseId && l.CustomerId == customer?.Id);
    }

    public IEnumerable<Case> CasesOf(Guid ticketId) => Cases.Where(c => c.TicketId == ticketId).OrderBy(c => c.CreationTime);
    public IEnumerable<Blob> BlobsOf(Guid ticketId)
    {
        var caseIds = CasesOf(ticketId).Select(c => c.Id).ToHashSet();
        return Blobs.Where(b => caseIds.Contains(b.ParentId));
    }
}
