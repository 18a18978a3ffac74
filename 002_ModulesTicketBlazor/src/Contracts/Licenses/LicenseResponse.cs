using Melvelin.LicenseManagement.LMS.DatabaseInfoes;
using Modules.Ticket.Blazor.Models.Licenses;

namespace Modules.Ticket.Licenses;

/// <summary>
/// The licence a ticket was opened for.
/// </summary>
public class LicenseResponse : License
{
    public DatabaseVersionTypeStatuses? VersionTypeEnumerationId { get; set; }
}
