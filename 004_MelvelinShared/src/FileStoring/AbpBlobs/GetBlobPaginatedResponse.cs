/*
 * One page of blobs with a total count; Items starts empty.
 */
namespace Melvelin.Shared.FileStoring.AbpBlobs;

public class GetBlobPaginatedResponse
{
    public List<BlobResponse> Items { get; set; } = [];
    public long TotalCount { get; set; }
}
