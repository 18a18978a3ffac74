/*
 * One numbered row with its dropdown choices, a checkbox state, the chosen option and typed input;
 * Items starts as an empty list.
 */
using System.Collections.Generic;

namespace Modules.Ticket.Blazor.Shared
{
    public class Licence
    {
        public int RowNumber { get; set; }
        public List<DropdownItem> Items { get; set; } = new List<DropdownItem>();
        public bool IsChecked { get; set; }
        public string? SelectedOption { get; set; }
        public string InputValue { get; set; }
    }
}
