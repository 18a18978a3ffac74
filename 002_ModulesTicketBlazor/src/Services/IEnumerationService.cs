/*
 * Client contract for enumeration records with create, update, delete, single lookup and paged
 * list operations, each taking one request object.
 */
using Modules.Ticket.Blazor.Models.Enumeration;

namespace Modules.Ticket.Blazor.Services;

public interface IEnumerationService
{
    Task<EnumerationResponse> CreateAsync(CreateEnumerationRequest request);
    Task<EnumerationResponse> UpdateAsync(UpdateEnumerationRequest request);
    Task<EnumerationResponse> DeleteAsync(DeleteEnumerationRequest request);
    Task<EnumerationResponse> GetAsync(GetEnumerationRequest request);
    Task<EnumerationListResponse> GetPaginatedAsync(GetEnumerationPaginatedRequest request);
}
