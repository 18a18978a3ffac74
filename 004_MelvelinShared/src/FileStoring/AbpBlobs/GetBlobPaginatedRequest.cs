/*
 * Paged, sorted listing of stored blobs; Filter starts as a new BlobFilter rather than null.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.FileStoring.AbpBlobs;

public class GetBlobPaginatedRequest : PagedAndSortedRequestBase
{
    public GetBlobPaginatedRequest() : base("/api/file-storing/blobs/paginated", "/api/file-storing/blobs")
    {
    }

    public BlobFilter Filter { get; set; } = new();
}
