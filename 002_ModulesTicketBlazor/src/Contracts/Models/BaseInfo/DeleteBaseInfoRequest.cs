/*
 * Deletes one base-info entry; the constructor requires its Id, which a DELETE sends in the query.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Blazor.Models.BaseInfo;

public class DeleteBaseInfoRequest : RequestBase
{
    public DeleteBaseInfoRequest(Guid id) : base("/api/ticket/Base-Info", "/api/ticket/Base-Info", HttpMethod.Delete)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
