/*
 * Paged and sorted note query. Filter starts as a new instance rather than null.
 */
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.Notes;

public class GetNotePaginatedRequest : PagedAndSortedRequestBase
{
    public GetNotePaginatedRequest() : base("/api/lms/note/paginated", "note")
    {
    }

    public NoteFilter Filter { get; set; } = new();

    public string? SearchTerms { get; set; }
}
