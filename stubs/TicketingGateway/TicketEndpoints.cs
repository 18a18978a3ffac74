// Stand-in for the ticketing gateway's ticket module (api/ticket/...), its file storing module
// (api/file-storing/...) and the licence download (api/lms/...), over the in-memory Store.
using System.IO.Compression;
using System.Text;

namespace TicketingGateway;

public class BaseInfoItem { public Guid Id { get; set; } public int EnumId { get; set; } public string? Title { get; set; } }
public class CreateBaseInfoBody : BaseInfoItem { public List<BaseInfoItem>? BaseInfos { get; set; } }
public class BaseInfoPageRequest : PagedRequest { public BaseInfoFilter? Filter { get; set; } }
public class BaseInfoFilter { public Guid? Id { get; set; } public int? EnumId { get; set; } }
public class TicketPageRequest : PagedRequest { public TicketFilter? Filter { get; set; } }
public class TicketFilter { public string? Title { get; set; } public List<int>? Statuses { get; set; } }
public class UploadFiles { public Guid? BlobContainerId { get; set; } public List<UploadFile>? FileAttributes { get; set; } }
public class UploadFile { public string? FileName { get; set; } public string? FileBase64 { get; set; } }
public class CreateTicketBody
{
    public string? Title { get; set; }
    public string? OwnerName { get; set; }
    public string? Description { get; set; }
    public Guid? TypeBaseInfoId { get; set; }
    public Guid? SystemTypeBaseInfoId { get; set; }
    public Guid? DepartmentBaseInfoId { get; set; }
    public Guid? LicenseId { get; set; }
    public UploadFiles? UploadFile { get; set; }
}
public class ChangeStatusBody { public Guid Id { get; set; } public int Status { get; set; } }
public class AttachmentsRequest : PagedRequest { public Guid TicketId { get; set; } }
public class CasePageRequest : PagedRequest { public CaseFilter? Filter { get; set; } }
public class CaseFilter { public Guid? TicketId { get; set; } }
public class CreateCaseBody
{
    public Guid TicketId { get; set; }
    public string? Description { get; set; }
    public string? Task { get; set; }
    public int Type { get; set; }
    public int Status { get; set; }
    public Guid? ReferralUserId { get; set; }
    public UploadFiles? UploadFile { get; set; }
}
public class BlobPageRequest : PagedRequest { public BlobFilter? Filter { get; set; } }
public class BlobFilter { public Guid? ParentId { get; set; } }
public class LicencePageRequest : PagedRequest { public LicenceFilter? Filter { get; set; } }
public class LicenceFilter { public Guid? CustomerId { get; set; } }
public class CustomerByUserRequest { public Guid UserId { get; set; } public string? PhoneNumber { get; set; } public bool SmsEnable { get; set; } }
public class DownloadLicenceRequest { public Guid CustomerId { get; set; } }

public static class TicketEndpoints
{
    static readonly int[] BaseInfoKinds = [100001, 100002, 100003];
    static readonly int[] CaseStatuses = [Codes.CaseNew, Codes.CaseReply, Codes.CaseSend, Codes.CaseReferred, Codes.CaseDoneSupport, Codes.CaseDoneCustomer];
    const string ClosedMessage = "امکان ارسال پیام وجود ندارد تیکت بسته یا کنسل شده است";

    static object BaseInfoResponse(BaseInfo b) => new { b.Id, b.EnumId, b.Title, b.CreationTime };

    static object BlobResponse(Blob b, bool withContent) => new
    {
        b.Id, b.ParentId, b.FileName, b.FileType, FileSize = (b.Content.Length + 1023) / 1024, b.CreationTime,
        BlobBase64 = withContent ? Convert.ToBase64String(b.Content) : null
    };

    static object LicenceResponse(Licence l) => new { l.Id, l.CustomerId, l.Title, l.LicenseKey, l.Expires, l.VersionTypeEnumerationId };

    static object CaseResponse(Store s, Case c)
    {
        var creator = s.Account(c.CreatorId);
        return new
        {
            c.Id, c.TicketId, c.Description, c.Task, c.Type, c.Status, c.CreationTime, c.CreatorId,
            CreatorUser = creator?.FullName,
            RolesTitle = creator is null ? [] : s.RoleTitles(creator),
            c.ReferralUserId,
            ReferralUser = c.ReferralUserId is null ? null : s.Account(c.ReferralUserId)?.FullName,
            Attachments = s.Blobs.Count(b => b.ParentId == c.Id)
        };
    }

    static object TicketResponse(Store s, Ticket t)
    {
        var cases = s.CasesOf(t.Id).ToList();
        var referral = cases.LastOrDefault(c => c.ReferralUserId is not null);
        var referredTo = referral is null ? null : s.Account(referral.ReferralUserId);
        var licence = s.Licences.FirstOrDefault(l => l.Id == t.LicenseId);
        string? Title(Guid? id) => s.BaseInfos.FirstOrDefault(b => b.Id == id)?.Title;
        return new
        {
            t.Id, Code = t.Code.ToString(), CodeTitle = $"#{t.Code} - {t.Title}", t.Title, t.OwnerName, t.Description, t.Status, t.CreationTime,
            t.CreatorId, CreatorUser = s.Account(t.CreatorId)?.FullName,
            t.TypeBaseInfoId, TypeBaseInfo = Title(t.TypeBaseInfoId),
            t.SystemTypeBaseInfoId, SystemTypeBaseInfo = Title(t.SystemTypeBaseInfoId),
            t.DepartmentBaseInfoId, DepartmentBaseInfo = Title(t.DepartmentBaseInfoId),
            t.LicenseId, License = licence is null ? null : LicenceResponse(licence),
            LastCase = cases.Count == 0 ? null : CaseResponse(s, cases[^1]),
            LastReferal = referredTo is null ? null : AuthEndpoints.UserResponse(referredTo),
            Cases = cases.Select(c => CaseResponse(s, c)).ToList(),
            TicketAttachments = s.BlobsOf(t.Id).Count()
        };
    }

    /// <summary>Keeps the uploaded files as blobs under <paramref name="parentId"/>; null when a file is not valid base64.</summary>
    static List<Blob>? ToBlobs(UploadFiles? upload, Guid parentId)
    {
        var blobs = new List<Blob>();
        foreach (var f in upload?.FileAttributes ?? [])
        {
            if (string.IsNullOrWhiteSpace(f.FileName) || f.FileBase64 is null) return null;
            var bytes = new byte[f.FileBase64.Length];
            if (!Convert.TryFromBase64String(f.FileBase64, bytes, out var length)) return null;
            var name = Path.GetFileName(f.FileName);
            blobs.Add(new Blob
            {
                Id = Guid.NewGuid(), ParentId = parentId, FileName = name, Content = bytes[..length], CreationTime = DateTime.Now,
                FileType = Path.GetExtension(name).TrimStart('.').ToLowerInvariant()
            });
        }
        return blobs;
    }

    static bool IsStaff(Store s, Account me) => !s.HasRole(me, Codes.Customer);

    static IEnumerable<Ticket> Filtered(IEnumerable<Ticket> tickets, TicketFilter? filter)
    {
        if (!string.IsNullOrWhiteSpace(filter?.Title))
            tickets = tickets.Where(t => t.Title.Contains(filter.Title.Trim(), StringComparison.OrdinalIgnoreCase)
                || t.Code.ToString() == filter.Title.Trim().TrimStart('#'));
        if (filter?.Statuses is { Count: > 0 } statuses && !statuses.Contains(0))
            tickets = tickets.Where(t => statuses.Contains(t.Status));
        return tickets;
    }

    static IResult TicketPage(Store s, IEnumerable<Ticket> tickets, TicketPageRequest req)
    {
        var (total, items) = Api.Page(Filtered(tickets, req.Filter), req.SkipCount, req.MaxResultCount, req.Sorting, "CreationTime DESC");
        return Api.Ok(new { TotalCount = total, Items = items.Select(t => TicketResponse(s, t)).ToList() });
    }

    static Ticket? VisibleTicket(Store s, Account me, Guid id) =>
        s.Tickets.FirstOrDefault(t => t.Id == id && s.CanSee(me, t));

    static Blob? VisibleBlob(Store s, Account me, Guid id) =>
        s.Blobs.FirstOrDefault(b => b.Id == id && s.Cases.FirstOrDefault(c => c.Id == b.ParentId) is { } c && VisibleTicket(s, me, c.TicketId) is not null);

    public static void MapTicketing(this WebApplication app)
    {
        var api = app.SignedIn();
        var managers = app.SignedIn().AddEndpointFilter(async (context, next) =>
        {
            var s = context.HttpContext.RequestServices.GetRequiredService<Store>();
            lock (s.Sync)
                if (!s.HasRole(Api.Me(context.HttpContext), Codes.Admin, Codes.SupportManager)) return Api.Forbidden();
            return await next(context);
        });

        // Base-Info: system types (100001), ticket types (100002), departments (100003).
        api.MapPost("/api/ticket/Base-Info/Paginated", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<BaseInfoPageRequest>(ctx);
            lock (s.Sync)
            {
                var items = s.BaseInfos.Where(b => (req.Filter?.EnumId is not { } e || b.EnumId == e) && (req.Filter?.Id is not { } id || b.Id == id));
                var (total, page) = Api.Page(items, req.SkipCount, req.MaxResultCount, req.Sorting, "CreationTime DESC");
                return Api.Ok(new { TotalCount = total, Items = page.Select(BaseInfoResponse).ToList() });
            }
        });

        api.MapGet("/api/ticket/Base-Info/Get-By-Id/{id?}", async (HttpContext ctx, Store s, Guid? id) =>
        {
            var req = await Api.Read<IdRequest>(ctx);
            lock (s.Sync)
                return s.BaseInfos.FirstOrDefault(b => b.Id == (id ?? req.Id)) is { } b ? Api.Ok(BaseInfoResponse(b)) : Api.NotFound();
        });

        managers.MapPost("/api/ticket/Base-Info", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<CreateBaseInfoBody>(ctx);
            var items = req.BaseInfos is { Count: > 0 } ? req.BaseInfos : [req];
            if (items.Any(i => string.IsNullOrWhiteSpace(i.Title))) return Api.BadRequest("عنوان را وارد کنید");
            lock (s.Sync)
            {
                var created = items.Select(i => new BaseInfo { Id = Guid.NewGuid(), EnumId = i.EnumId, Title = i.Title!.Trim(), CreationTime = DateTime.Now }).ToList();
                s.BaseInfos.AddRange(created);
                return Api.Ok(BaseInfoResponse(created[0]));
            }
        });

        managers.MapPut("/api/ticket/Base-Info", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<BaseInfoItem>(ctx);
            if (string.IsNullOrWhiteSpace(req.Title)) return Api.BadRequest("عنوان را وارد کنید");
            lock (s.Sync)
            {
                if (s.BaseInfos.FirstOrDefault(b => b.Id == req.Id) is not { } item) return Api.NotFound("اطلاعات پایه یافت نشد");
                item.Title = req.Title.Trim();
                if (BaseInfoKinds.Contains(req.EnumId)) item.EnumId = req.EnumId;
                return Api.Ok(BaseInfoResponse(item));
            }
        });

        managers.MapDelete("/api/ticket/Base-Info", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<IdRequest>(ctx);
            lock (s.Sync)
            {
                if (s.BaseInfos.FirstOrDefault(b => b.Id == req.Id) is not { } item) return Api.NotFound("اطلاعات پایه یافت نشد");
                s.BaseInfos.Remove(item);
                return Api.Ok(BaseInfoResponse(item));
            }
        });

        // Tickets.
        api.MapPost("/api/ticket/Ticketing/Paginated", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<TicketPageRequest>(ctx);
            var me = Api.Me(ctx);
            lock (s.Sync) return TicketPage(s, s.Tickets.Where(t => s.CanSee(me, t)), req);
        });

        api.MapPost("/api/ticket/Ticketing/Referr-Paginated", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<TicketPageRequest>(ctx);
            var me = Api.Me(ctx);
            lock (s.Sync)
                return TicketPage(s, s.Tickets.Where(t => s.CasesOf(t.Id).LastOrDefault(c => c.ReferralUserId is not null)?.ReferralUserId == me.Id), req);
        });

        api.MapGet("/api/ticket/Ticketing/Get-By-Id/{id?}", async (HttpContext ctx, Store s, Guid? id) =>
        {
            var req = await Api.Read<IdRequest>(ctx);
            lock (s.Sync)
                return VisibleTicket(s, Api.Me(ctx), id ?? req.Id) is { } t ? Api.Ok(TicketResponse(s, t)) : Api.NotFound("تیکت یافت نشد");
        });

        api.MapPost("/api/ticket/Ticketing", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<CreateTicketBody>(ctx);
            var me = Api.Me(ctx);
            lock (s.Sync)
            {
                var licence = s.Licences.FirstOrDefault(l => l.Id == req.LicenseId);
                if (licence is null || (!IsStaff(s, me) && licence.CustomerId != s.CustomerOf(me)?.Id))
                    return Api.BadRequest("لایسنس انتخاب شده معتبر نیست");
                var ticket = new Ticket
                {
                    Id = Guid.NewGuid(), Code = s.NextCode(), Title = req.Title, OwnerName = req.OwnerName, Description = req.Description,
                    TypeBaseInfoId = NullIfEmpty(req.TypeBaseInfoId), SystemTypeBaseInfoId = NullIfEmpty(req.SystemTypeBaseInfoId),
                    DepartmentBaseInfoId = NullIfEmpty(req.DepartmentBaseInfoId), LicenseId = licence.Id,
                    Status = Codes.TicketOpen, CreatorId = me.Id, CreationTime = DateTime.Now
                };
                var opening = new Case
                {
                    Id = Guid.NewGuid(), TicketId = ticket.Id, Description = req.Description, CreatorId = me.Id, CreationTime = ticket.CreationTime,
                    Type = IsStaff(s, me) ? Codes.TypeSupport : Codes.TypeCustomer, Status = Codes.CaseNew
                };
                if (ToBlobs(req.UploadFile, opening.Id) is not { } blobs) return Api.BadRequest("فایل پیوست معتبر نیست");
                s.Tickets.Add(ticket); s.Cases.Add(opening); s.Blobs.AddRange(blobs);
                return Api.Ok(TicketResponse(s, ticket));
            }
        });

        api.MapPut("/api/ticket/Ticketing/Change-Status", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<ChangeStatusBody>(ctx);
            var me = Api.Me(ctx);
            lock (s.Sync)
            {
                if (VisibleTicket(s, me, req.Id) is not { } ticket) return Api.NotFound("تیکت یافت نشد");
                ticket.Status = req.Status;
                return Api.Ok(TicketResponse(s, ticket));
            }
        });

        api.MapPost("/api/ticket/Ticketing/Attachments", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<AttachmentsRequest>(ctx);
            lock (s.Sync)
            {
                if (VisibleTicket(s, Api.Me(ctx), req.TicketId) is not { } ticket) return Api.NotFound("تیکت یافت نشد");
                var (total, items) = Api.Page(s.BlobsOf(ticket.Id), req.SkipCount, req.MaxResultCount, req.Sorting, "CreationTime DESC");
                return Api.Ok(new { TotalCount = total, Items = items.Select(b => BlobResponse(b, false)).ToList() });
            }
        });

        // Cases (the messages of a ticket).
        api.MapPost("/api/ticket/Cases/Paginated", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<CasePageRequest>(ctx);
            lock (s.Sync)
            {
                if (VisibleTicket(s, Api.Me(ctx), req.Filter?.TicketId ?? Guid.Empty) is not { } ticket) return Api.NotFound("تیکت یافت نشد");
                var days = s.CasesOf(ticket.Id).GroupBy(c => c.CreationTime.Date).OrderByDescending(g => g.Key).ToList();
                IEnumerable<IGrouping<DateTime, Case>> page = days.Skip(Math.Max(req.SkipCount, 0));
                if (req.MaxResultCount > 0) page = page.Take(req.MaxResultCount);
                return Api.Ok(new
                {
                    TotalCount = days.Count,
                    Items = page.Select(g => new { Date = g.Key, Items = g.OrderByDescending(c => c.CreationTime).Select(c => CaseResponse(s, c)).ToList() }).ToList()
                });
            }
        });

        api.MapPost("/api/ticket/Cases/create", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<CreateCaseBody>(ctx);
            var me = Api.Me(ctx);
            lock (s.Sync)
            {
                if (VisibleTicket(s, me, req.TicketId) is not { } ticket) return Api.NotFound("تیکت یافت نشد");
                var staff = IsStaff(s, me);
                var isEnd = req.Type == Codes.TypeEnd;
                var isReferral = req.Type == Codes.TypeReferral || req.ReferralUserId is { } r && r != Guid.Empty;
                if (ticket.Status == Codes.TicketCancelled || (ticket.Status == Codes.TicketClosed && !isEnd)) return Api.BadRequest(ClosedMessage);
                var item = new Case
                {
                    Id = Guid.NewGuid(), TicketId = ticket.Id, Description = req.Description, Task = req.Task, CreatorId = me.Id, CreationTime = DateTime.Now
                };
                if (isReferral)
                {
                    if (!staff) return Api.Forbidden();
                    if (s.Account(req.ReferralUserId) is not { } expert || !s.HasRole(expert, Codes.Support)) return Api.BadRequest("کارشناس انتخاب شده معتبر نیست");
                    (item.Type, item.Status, item.ReferralUserId) = (Codes.TypeReferral, Codes.CaseReferred, expert.Id);
                    ticket.Status = Codes.TicketPending;
                }
                else if (isEnd)
                    (item.Type, item.Status) = (Codes.TypeEnd, CaseStatuses.Contains(req.Status) ? req.Status : staff ? Codes.CaseDoneSupport : Codes.CaseDoneCustomer);
                else
                {
                    (item.Type, item.Status) = staff ? (Codes.TypeSupport, Codes.CaseReply) : (Codes.TypeCustomer, Codes.CaseSend);
                    if (CaseStatuses.Contains(req.Status)) item.Status = req.Status;
                    if (staff) ticket.Status = Codes.TicketPending;
                }
                if (ToBlobs(req.UploadFile, item.Id) is not { } blobs) return Api.BadRequest("فایل پیوست معتبر نیست");
                s.Cases.Add(item); s.Blobs.AddRange(blobs);
                return Api.Ok(CaseResponse(s, item));
            }
        });

        api.MapPost("/api/ticket/Cases/Support-List", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<PagedRequest>(ctx);
            lock (s.Sync)
            {
                if (!IsStaff(s, Api.Me(ctx))) return Api.Forbidden();
                var (total, items) = Api.Page(s.Accounts.Where(a => a.IsActive && s.HasRole(a, Codes.Support)), req.SkipCount, req.MaxResultCount, req.Sorting, "Id");
                return Api.Ok(new { TotalCount = total, Items = items.Select(AuthEndpoints.UserResponse).ToList() });
            }
        });

        // Files.
        api.MapGet("/api/file-storing/blobs/download", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<IdRequest>(ctx);
            lock (s.Sync) return VisibleBlob(s, Api.Me(ctx), req.Id) is { } b ? Api.Ok(BlobResponse(b, true)) : Api.NotFound("فایل یافت نشد");
        });

        api.MapPost("/api/file-storing/blobs/paginated-by-parent", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<BlobPageRequest>(ctx);
            var me = Api.Me(ctx);
            lock (s.Sync)
            {
                var blobs = s.Blobs.Where(b => b.ParentId == req.Filter?.ParentId && VisibleBlob(s, me, b.Id) is not null);
                var (total, items) = Api.Page(blobs, req.SkipCount, req.MaxResultCount, req.Sorting, "CreationTime");
                return Api.Ok(new { TotalCount = total, Items = items.Select(b => BlobResponse(b, false)).ToList() });
            }
        });

        // Customers and their licences.
        api.MapPost("/api/ticket/CustomerLicenses/Paginated", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<LicencePageRequest>(ctx);
            var me = Api.Me(ctx);
            lock (s.Sync)
            {
                var customerId = IsStaff(s, me) ? req.Filter?.CustomerId : s.CustomerOf(me)?.Id ?? Guid.Empty;
                var licences = s.Licences.Where(l => customerId is null || (customerId == Guid.Empty && IsStaff(s, me)) || l.CustomerId == customerId);
                var (total, items) = Api.Page(licences, req.SkipCount, req.MaxResultCount, req.Sorting, "Title");
                return Api.Ok(new { TotalCount = total, Items = items.Select(LicenceResponse).ToList() });
            }
        });

        api.MapGet("/api/ticket/Customers/get-by-userid", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<CustomerByUserRequest>(ctx);
            lock (s.Sync)
                return CustomerFor(s, Api.Me(ctx), req.UserId) is { } c
                    ? Api.Ok(new { c.Id, c.UserId, c.PhoneNumber, c.SmsEnable })
                    : Api.NotFound("مشتری یافت نشد");
        });

        api.MapPut("/api/ticket/Customers/update-by-userid", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<CustomerByUserRequest>(ctx);
            lock (s.Sync)
            {
                if (CustomerFor(s, Api.Me(ctx), req.UserId) is not { } c) return Api.NotFound("مشتری یافت نشد");
                (c.PhoneNumber, c.SmsEnable) = (req.PhoneNumber?.Trim(), req.SmsEnable);
                return Api.Ok(new { c.Id, c.UserId, c.PhoneNumber, c.SmsEnable });
            }
        });

        api.MapGet("/api/lms/customer/download-license", async (HttpContext ctx, Store s) =>
        {
            var req = await Api.Read<DownloadLicenceRequest>(ctx);
            var me = Api.Me(ctx);
            List<Licence> licences;
            lock (s.Sync)
            {
                var customer = req.CustomerId == Guid.Empty ? s.CustomerOf(me) : s.Customers.FirstOrDefault(c => c.Id == req.CustomerId);
                if (customer is not null && !IsStaff(s, me) && customer.UserId != me.Id) customer = null;
                licences = s.Licences.Where(l => l.CustomerId == customer?.Id && l.Data is not null).ToList();
            }
            if (licences.Count == 0) return Api.NotFound("در حال حاضر لایسنسی برای شما وجود ندارد");
            using var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, leaveOpen: true))
                foreach (var l in licences)
                {
                    using var entry = new StreamWriter(archive.CreateEntry(l.FileName ?? l.LicenseKey + ".lic").Open(), new UTF8Encoding(false));
                    entry.Write(l.Data);
                }
            return Results.File(zip.ToArray(), "application/zip", $"Melvelin_{DateTime.Now:yyMMdd_HHmm}.zip");
        });
    }

    static Customer? CustomerFor(Store s, Account me, Guid userId) =>
        userId == Guid.Empty || userId == me.Id ? s.CustomerOf(me)
        : IsStaff(s, me) ? s.Customers.FirstOrDefault(c => c.UserId == userId) : null;

    static Guid? NullIfEmpty(Guid? id) => id == Guid.Empty ? null : id;
}
