/*
 * License has a nullable Guid Id, while Expires is a non-nullable DateTime.
 */
using System;

namespace Modules.Ticket.Blazor.Models.Licenses;

public class License
{
    public Guid? Id { get; set; }
    public string Title { get; set; }
    public string LicenseKey { get; set; }
    public DateTime Expires { get; set; }
}
