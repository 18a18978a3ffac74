/*
 * Case deletion request with a fixed path, HTTP DELETE and no fields.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Cases;

public class DeleteCaseRequest : RequestBase
{
    public DeleteCaseRequest() : base("/api/ticket/Cases", "/api/ticket/Cases", HttpMethod.Delete)
    {
    }
}
