/*
 * Forwards case operations from the Blazor UI to the backend. Each method hands its request object
 * to the shared IHttpClientService and returns the response that SendAsync deserializes. Only
 * GetSupportList changes the request before sending, turning a page number into skip and take
 * values. No method catches, so any exception from SendAsync reaches the caller.
 */
using Modules.Ticket.Cases;
using Melvelin.Shared.Interfaces;
using Melvelin.Shared.Net.Http;

namespace Modules.Ticket.Blazor.Services;

public class CaseService : ICaseService
{
    private readonly IHttpClientService _httpClientService;
    private readonly ConsumerHandler _consumerHandler;
    /// <summary>
    /// Registers the shared ConsumerHandler on the client service when the service is built, before
    /// any method below can send a request.
    /// </summary>
    public CaseService(IHttpClientService httpClientService, ConsumerHandler consumerHandler)
    {
        _httpClientService = httpClientService;
        _httpClientService.InitializeConsumerIndicatorHandler(consumerHandler);
    }
    #region Common Methods
    public async Task<CaseResponse> CreateAsync(Modules.Ticket.Cases.CreateCaseRequest request)
    {
        return await _httpClientService.SendAsync<CaseResponse>(request);
    }

    public async Task<CaseResponse> DeleteAsync(DeleteCaseRequest request)
    {
        return await _httpClientService.SendAsync<CaseResponse>(request);
    }

    public async Task<CaseResponse> GetAsync(GetCaseByIdRequest request)
    {
        return await _httpClientService.SendAsync<CaseResponse>(request);
    }

    public async Task<GetCaseGroupedResponse> GetPaginatedAsync(GetCaseListPaginatedRequest request)
    {
        return await _httpClientService.SendAsync<GetCaseGroupedResponse>(request);
    }

    /// <summary>
    /// page is 1-based. Page 3 with pageSize 10 gives SkipCount 20 and MaxResultCount 10, and page
    /// 1 gives SkipCount 0. The caller's request object is changed in place, and any Sorting it
    /// carried is replaced by "Id".
    /// </summary>
    public async Task<GetSupportListResponse> GetSupportList(GetSupportListRequest request, int pageSize = 10, int page = 1)
    {
        int skip = (page - 1) * pageSize;
        request.MaxResultCount = pageSize;
        request.SkipCount = skip;
        request.Sorting = "Id";
        return await _httpClientService.SendAsync<GetSupportListResponse>(request);
    }

    public async Task<CaseResponse> UpdateAsync(UpdateCaseRequest request)
    {
        return await _httpClientService.SendAsync<CaseResponse>(request);
    }
    #endregion

}
