/*
 * Id is nullable; Cluster is a string left null until set.
 */
namespace Modules.Ticket.Blazor.Models.Enumeration;

public class EnumerationFilter
{
    public int? Id { get; set; }
    public string Cluster { get; set; }
}
