/*
 * One dropdown entry: an optional id and name, and whether it starts selected.
 */
namespace Modules.Ticket.Blazor.Shared
{
    public class DropdownItem
    {
        public string? Id { set; get; }
        public string? Name { get; set; }
        public bool IsSelected { get; set; }
    }
}
