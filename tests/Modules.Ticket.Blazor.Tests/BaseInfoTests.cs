/*
 * Drives the three base-info tab components with bUnit against a running gateway: it signs in,
 * then acts through their buttons, search box, row links and pager. Stored data is always checked
 * back through IBaseInfoService, filtered by the enum id the tab's entries carry, so the UI is
 * verified against the service and not only against its own markup. Entries persist between tests,
 * so titles carry random suffixes and counts are taken relative to what already exists.
 */
using Bunit;
using Bunit.Rendering;
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Models.BaseInfo;
using Modules.Ticket.Blazor.Pages.BaseInfos;
using Modules.Ticket.Blazor.Services;

namespace Modules.Ticket.Blazor.Tests;

/// <summary>
/// Job 23: the three tabs of /Base-Info (system types, ticket types, departments) in the real components.
/// </summary>
public class BaseInfoTests : ClientTestBase
{
    /// <summary>
    /// Every test starts at the base-info address with page 1 and bucket size 30, and the paging
    /// test depends on that size of 30.
    /// </summary>
    public BaseInfoTests(GatewayFactory gateway) : base(gateway) =>
        Get<NavigationManager>().NavigateTo("/Base-Info?CurrentPage=1&BucketSize=30");

    /// <summary>
    /// Returns the text of the whole tbody, so checks are substring matches over all rows at once.
    /// </summary>
    private static string Rows(IRenderedComponent<ContainerFragment> cut) => cut.Find("tbody").TextContent;

    /// <summary>
    /// Takes the first row whose text contains the title, then the link in that row whose text
    /// contains the action.
    /// </summary>
    private static Task RowAction(IRenderedComponent<ContainerFragment> cut, string title, string action) => cut.InvokeAsync(() =>
        cut.FindAll("tbody tr").First(r => r.TextContent.Contains(title)).QuerySelectorAll("a").First(a => a.TextContent.Contains(action)).Click());

    [Theory]
    [InlineData(typeof(SystemBaseInfo), 100001, "manager", "manager123")]
    [InlineData(typeof(TicketBaseInfo), 100002, "admin", "admin123")]
    [InlineData(typeof(DepartmentBaseInfo), 100003, "manager", "manager123")]
    public async Task Tab_creates_edits_searches_refreshes_and_deletes_an_entry(Type tab, int enumId, string user, string password)
    {
        await SignInAsync(user, password);
        // Six hex characters of a new Guid keep the title apart from entries left by earlier runs.
        var title = "ورودی " + Guid.NewGuid().ToString("N")[..6];
        // The tab type comes from the test row, so it is rendered through a builder instead of the
        // generic Render<T>.
        var cut = Render(b => { b.OpenComponent(0, tab); b.CloseComponent(); });

        await Click(cut, "button", "جدید");
        await cut.InvokeAsync(() => cut.Find("input#title").Change(title));
        await Click(cut, "button", "ذخیره");
        cut.WaitForAssertion(() => Assert.Contains(title, Rows(cut)), Wait);
        cut.WaitForAssertion(() => Assert.True(Toasted($"اطلاعات پایه {title} ایجاد شد.")), Wait);
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("input#title")), Wait); // the dialog fades out

        // The header search filters the rows at once: a text that no entry contains hides the new
        // row, and clearing the box brings it back.
        await cut.InvokeAsync(() => cut.Find("thead input").Input("هیچ"));
        Assert.DoesNotContain(title, Rows(cut));
        await cut.InvokeAsync(() => cut.Find("thead input").Input(""));
        Assert.Contains(title, Rows(cut));

        await RowAction(cut, title, "ویرایش");
        await cut.InvokeAsync(() => cut.Find("input#title").Change(title + " ب"));
        await Click(cut, "button", "ذخیره");
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("input#title")), Wait);
        // Confirms the edit in storage: the first 100 entries of this enum id must include the
        // renamed title with the same enum id.
        var stored = await Get<IBaseInfoService>().GetPaginatedAsync(new GetBaseInfoPaginatedRequest { Filter = new() { EnumId = enumId } }, 100, 1);
        Assert.Contains(stored.Items, b => b.Title == title + " ب" && b.EnumId == enumId);

        // An entry created outside the component shows up only after the refresh button is
        // clicked.
        await Get<IBaseInfoService>().CreateAsync(new CreateBaseInfoRequest { BaseInfos = [new BaseInfo { Title = title + " ج", EnumId = enumId }] });
        await cut.InvokeAsync(() => cut.Find("button[title='بروزرسانی']").Click());
        cut.WaitForAssertion(() => Assert.Contains(title + " ج", Rows(cut)), Wait);

        await RowAction(cut, title + " ب", "حذف");
        cut.WaitForAssertion(() => Assert.DoesNotContain(title + " ب", Rows(cut)), Wait);
        cut.WaitForAssertion(() => Assert.True(Toasted("با موفقیت حذف شد.")), Wait);
    }

    [Fact]
    public async Task An_empty_title_is_refused_with_the_error_toast()
    {
        await SignInAsync("manager", "manager123");
        var cut = Render<TicketBaseInfo>();
        // Counts are read through the service before and after, so a refused save must also leave
        // the count unchanged, not only show the error toast.
        var before = (await Get<IBaseInfoService>().GetPaginatedAsync(new GetBaseInfoPaginatedRequest { Filter = new() { EnumId = 100002 } }, 100, 1)).TotalCount;

        await Click(cut, "button", "جدید");
        await Click(cut, "button", "ذخیره");

        cut.WaitForAssertion(() => Assert.True(Toasted("با خطا مواجه شد")), Wait);
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("input#title")), Wait);
        var after = (await Get<IBaseInfoService>().GetPaginatedAsync(new GetBaseInfoPaginatedRequest { Filter = new() { EnumId = 100002 } }, 100, 1)).TotalCount;
        Assert.Equal(before, after);
    }

    [Fact]
    public async Task The_list_pages_newest_first_with_the_chosen_bucket_size()
    {
        await SignInAsync("admin", "admin123");
        // 31 entries guarantee a second page at bucket size 30. The total also counts entries left
        // by earlier tests.
        for (var i = 0; i < 31; i++)
            await Get<IBaseInfoService>().CreateAsync(new CreateBaseInfoRequest { BaseInfos = [new BaseInfo { Title = $"دپارتمان {i}", EnumId = 100003 }] });
        var total = (await Get<IBaseInfoService>().GetPaginatedAsync(new GetBaseInfoPaginatedRequest { Filter = new() { EnumId = 100003 } }, 100, 1)).TotalCount;
        var cut = Render<DepartmentBaseInfo>();
        cut.WaitForAssertion(() => Assert.Equal(30, cut.FindAll("tbody tr").Count(r => r.TextContent.Contains("دپارتمان"))), Wait);
        // The list is newest first, so the last entry created (index 30) heads page one and the
        // first (index 0) heads page two.
        Assert.Contains("دپارتمان 30", cut.Find("tbody tr").TextContent);

        await Click(cut, ".grid-pagination a.page-link", "2");
        // Page two holds the rest, total - 30; with only these 31 entries that is one row.
        cut.WaitForAssertion(() => Assert.Equal(total - 30, cut.FindAll("tbody tr").Count(r => r.TextContent.Contains("دپارتمان"))), Wait);
        Assert.Contains("دپارتمان 0", cut.Find("tbody tr").TextContent);

        await cut.InvokeAsync(() => cut.Find(".table-pagination-info select").Change("50"));
        // The expected count, Math.Min(total, 50), is that of a first page at bucket size 50.
        cut.WaitForAssertion(() => Assert.Equal(Math.Min(total, 50), cut.FindAll("tbody tr").Count(r => r.TextContent.Contains("دپارتمان"))), Wait);
    }
}
