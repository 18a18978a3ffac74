/*
 * Shared paging input with defaults SkipCount 0, Sorting "Id", MaxResultCount 10, and the matching
 * output of TotalCount plus one page of Items.
 */
namespace Modules.Ticket.Blazor.Models;

public class PagedListRequest
{
    public virtual int SkipCount { get; set; }

    public virtual string Sorting { get; set; } = "Id";

    public virtual int MaxResultCount { get; set; } = 10;
}

public class PagedListResponse<T>
{
    public int TotalCount { get; set; }

    public ICollection<T> Items { get; set; }
}
