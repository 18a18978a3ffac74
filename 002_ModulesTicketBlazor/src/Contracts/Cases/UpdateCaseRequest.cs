/*
 * Case update request sent with HTTP PUT; it declares no fields itself.
 */
using Melvelin.Shared.Models;

namespace Modules.Ticket.Cases;

public class UpdateCaseRequest : RequestBase
{
    public UpdateCaseRequest() : base("/api/ticket/Cases", "/api/ticket/Cases", HttpMethod.Put)
    {
    }
}
