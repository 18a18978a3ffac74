/*
 * Filters a fixed in-memory list by an inclusive date range typed as yyyy-MM-dd strings and sorts
 * the matches newest first. FilterList validates the inputs and filters, ClearFilter resets the
 * inputs and shows every item, and initialization starts with the full sorted list.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components.TimeFrameFilter;

public class TimeFrameFilter : ComponentBase
{
    private string StartDateString { get; set; }
    private string EndDateString { get; set; }
    private string ErrorMessage { get; set; }

    /// <summary>
    /// These sample items are dated relative to the moment the component is created, from ten days
    /// ago up to now.
    /// </summary>
    private List<Item> AllItems { get; set; } = new List<Item>
    {
        new Item { Name = "Item One", CreatedAt = DateTime.Now.AddDays(-5) },
        new Item { Name = "Item Two", CreatedAt = DateTime.Now.AddDays(-3) },
        new Item { Name = "Item Three", CreatedAt = DateTime.Now.AddDays(-1) },
        new Item { Name = "Item Four", CreatedAt = DateTime.Now },
        new Item { Name = "Item Five", CreatedAt = DateTime.Now.AddDays(-10) }
    };

    private List<Item> FilteredItems { get; set; } = new List<Item>();

    private void FilterList()
    {
        ErrorMessage = null;

        // Validate input dates
        if (string.IsNullOrEmpty(StartDateString) || string.IsNullOrEmpty(EndDateString))
        {
            // A missing input returns early and leaves the previously filtered list showing.
            ErrorMessage = "Please select both start and end dates.";
            return;
        }

        // Both strings must match the pattern exactly under the invariant culture. If the start
        // fails to parse, the end is not parsed, and either failure goes to the else branch.
        if (DateTime.TryParseExact(StartDateString, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime startDate) &&
            DateTime.TryParseExact(EndDateString, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime endDate))
        {
            // Ensure end date is after start date
            if (endDate < startDate)
            {
                ErrorMessage = "End date must be after start date.";
                return;
            }

            // Equal dates pass the check above; with start and end both on day D, items from D
            // 00:00:00 through D 23:59:59.9999999 match.
            DateTime endDateTime = endDate.AddDays(1).AddTicks(-1); // Set end date to end of the selected day

            FilteredItems = AllItems
                .Where(item => item.CreatedAt >= startDate && item.CreatedAt <= endDateTime)
                .OrderByDescending(item => item.CreatedAt)
                .ToList();
        }
        else
        {
            // Unlike the other errors, a bad format also empties the result list.
            ErrorMessage = "Invalid date format.";
            FilteredItems = new List<Item>();
        }
    }

    private void ClearFilter()
    {
        StartDateString = null;
        EndDateString = null;
        ErrorMessage = null;
        FilteredItems = AllItems.OrderByDescending(item => item.CreatedAt).ToList();
    }
    protected override void OnInitialized()
    {
        FilteredItems = AllItems.OrderByDescending(item => item.CreatedAt).ToList();
    }

    private class Item
    {
        public string Name { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
    }
}
