/*
 * Client contract for stored files and blob containers: container create, update and delete, blob
 * lookup by id or download by name, and two paged listings.
 */
using Melvelin.Shared.FileStoring.AbpBlobContainers;
using Melvelin.Shared.FileStoring.AbpBlobs;

namespace Modules.Ticket.Blazor.Services;

public interface IFileStoringService
{
    Task<BlobResponse> CreateAsync(CreateBlobContainerRequest request);
    Task<BlobResponse> UpdateAsync(UpdateBlobContainerRequest request);
    Task<BlobResponse> DeleteAsync(DeleteBlobContainerRequest request);
    Task<BlobResponse> GetAsync(GetBlobByIdRequest request);
    /// <summary>
    /// Download returns the same BlobResponse type as a lookup by id.
    /// </summary>
    Task<BlobResponse> DownloadAsync(DownloadFileByNameRequest request);
    Task<GetBlobPaginatedResponse> GetPaginatedByParentIdAsync(GetBlobWithoutBase64PaginatedRequest request);
    Task<GetBlobPaginatedResponse> GetPaginatedAsync(GetBlobPaginatedRequest request);
}
