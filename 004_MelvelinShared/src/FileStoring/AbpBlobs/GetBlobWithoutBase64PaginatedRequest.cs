using Melvelin.Shared.Models;

namespace Melvelin.Shared.FileStoring.AbpBlobs;

/// <summary>
/// A page of the files under a parent, without their content.
/// </summary>
public class GetBlobWithoutBase64PaginatedRequest : PagedAndSortedRequestBase
{
    public GetBlobWithoutBase64PaginatedRequest() : base("/api/file-storing/blobs/paginated-by-parent", "/api/file-storing/blobs")
    {
    }

    public BlobFilter Filter { get; set; } = new();
}
