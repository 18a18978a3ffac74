/*
 * Client contract for base-information records, with single and list creation, update, delete,
 * lookup by request, and paged retrieval.
 */
using Modules.Ticket.Blazor.Models.BaseInfo;
namespace Modules.Ticket.Blazor.Services;

public interface IBaseInfoService
{
    Task<BaseInfoListResponse> CreateListAsync(CreateBaseInfoListRequest request);
    Task<BaseInfoResponse> CreateAsync(CreateBaseInfoRequest request);
    Task<BaseInfoResponse> UpdateAsync(UpdateBaseInfoRequest request);
    Task<BaseInfoResponse> DeleteAsync(DeleteBaseInfoRequest request);
    Task<BaseInfoResponse> GetAsync(GetBaseInfoRequest request);
    /// <summary>
    /// Page size and page number are passed beside the request instead of inside it.
    /// </summary>
    Task<BaseInfoListResponse> GetPaginatedAsync(GetBaseInfoPaginatedRequest request, int pageSize, int page);

}
