/*
 * Sends base-info create, list-create, delete, get, paged-get and update requests through the
 * injected HTTP client service and returns its typed response. Each method passes its request
 * object on unchanged, apart from the paged call, which first fills in paging fields. The consumer
 * handler is registered with the HTTP service once, when this service is constructed, before any
 * request is sent.
 */
using Modules.Ticket.Blazor.Models.BaseInfo;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class BaseInfoService : IBaseInfoService
{
    #region Fields

    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;

    #endregion

    #region Constructor

    public BaseInfoService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        // Registration happens here, so it is in place before any of the methods below can be
        // called.
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }

    #endregion

    #region AP CRUD Methods

    public async Task<BaseInfoResponse> CreateAsync(CreateBaseInfoRequest request)
    {
        return await _httpClientService.SendAsync<BaseInfoResponse>(request);
    }

    public async Task<BaseInfoListResponse> CreateListAsync(CreateBaseInfoListRequest request)
    {
        return await _httpClientService.SendAsync<BaseInfoListResponse>(request);
    }

    public async Task<BaseInfoResponse> DeleteAsync(DeleteBaseInfoRequest request)
    {
        return await _httpClientService.SendAsync<BaseInfoResponse>(request);
    }

    public async Task<BaseInfoResponse> GetAsync(GetBaseInfoRequest request)
    {
        return await _httpClientService.SendAsync<BaseInfoResponse>(request);
    }

    public async Task<BaseInfoListResponse> GetPaginatedAsync(GetBaseInfoPaginatedRequest request, int pageSize, int page)
    {
        // Pages are 1-based: page 3 with pageSize 20 gives skip 40 and max 20, so records 41 to 60
        // are requested. The caller's request object is modified in place.
        var skip = (page - 1) * pageSize;
        request.MaxResultCount = pageSize;
        request.SkipCount = skip;
        return await _httpClientService.SendAsync<BaseInfoListResponse>(request);
    }

    public async Task<BaseInfoResponse> UpdateAsync(UpdateBaseInfoRequest request)
    {
        return await _httpClientService.SendAsync<BaseInfoResponse>(request);
    }

    #endregion
}
