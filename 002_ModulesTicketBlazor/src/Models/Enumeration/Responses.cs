/*
 * Paged list and single-item response types built on Enumeration, adding nothing.
 */
namespace Modules.Ticket.Blazor.Models.Enumeration;

public class EnumerationListResponse : PagedListResponse<EnumerationResponse>
{
}
public class EnumerationResponse : Enumeration
{
}
