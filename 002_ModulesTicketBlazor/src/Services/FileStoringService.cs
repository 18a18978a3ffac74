/*
 * Reaches the blob store through the shared IHttpClientService. DownloadAsync fetches a file by
 * name as a BlobResponse, and GetPaginatedByParentIdAsync lists blobs under a parent as a
 * GetBlobPaginatedResponse. Both send the request object unchanged and let any failure from the
 * client reach the caller.
 */
using Melvelin.Shared.FileStoring.AbpBlobContainers;
using Melvelin.Shared.FileStoring.AbpBlobs;
using Melvelin.Shared.Interfaces;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class FileStoringService : IFileStoringService
{
    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;
    /// <summary>
    /// Registers the shared ConsumerHandler on the client service before the first request.
    /// </summary>
    public FileStoringService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }
    #region Common Methods
    public Task<BlobResponse> CreateAsync(CreateBlobContainerRequest request)
    {
        throw new NotImplementedException();
    }

    public Task<BlobResponse> DeleteAsync(DeleteBlobContainerRequest request)
    {
        throw new NotImplementedException();
    }

    public Task<BlobResponse> GetAsync(GetBlobByIdRequest request)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// The file is selected by its name in the request rather than by a blob id.
    /// </summary>
    public async Task<BlobResponse> DownloadAsync(DownloadFileByNameRequest request)
    {
        return await _httpClientService.SendAsync<BlobResponse>(request);
    }
    public Task<GetBlobPaginatedResponse> GetPaginatedAsync(GetBlobPaginatedRequest request)
    {
        throw new NotImplementedException();
    }
    /// <summary>
    /// The result uses the same GetBlobPaginatedResponse type that GetPaginatedAsync declares, so
    /// both listings share one shape.
    /// </summary>
    public async Task<GetBlobPaginatedResponse> GetPaginatedByParentIdAsync(GetBlobWithoutBase64PaginatedRequest request)
    {
        return await _httpClientService.SendAsync<GetBlobPaginatedResponse>(request);
    }
    public Task<BlobResponse> UpdateAsync(UpdateBlobContainerRequest request)
    {
        throw new NotImplementedException();
    }
    #endregion

}
