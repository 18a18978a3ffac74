/*
 * Client contract for cases: create, update, delete, fetch one, fetch a grouped page, and list
 * support entries.
 */
using Modules.Ticket.Cases;

namespace Modules.Ticket.Blazor.Services;

public interface ICaseService
{
    Task<CaseResponse> CreateAsync(CreateCaseRequest request);
    Task<CaseResponse> UpdateAsync(UpdateCaseRequest request);
    Task<CaseResponse> DeleteAsync(DeleteCaseRequest request);
    Task<CaseResponse> GetAsync(GetCaseByIdRequest request);
    Task<GetCaseGroupedResponse> GetPaginatedAsync(GetCaseListPaginatedRequest request);
    /// <summary>
    /// Only this call has default paging, the first page of 10, so callers may omit both.
    /// </summary>
    Task<GetSupportListResponse> GetSupportList(GetSupportListRequest request, int pageSize = 10, int page = 1);
}
