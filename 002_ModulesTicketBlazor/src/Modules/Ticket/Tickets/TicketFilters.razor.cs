using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using Modules.Ticket.Blazor.Models;
using Modules.Ticket.Blazor.Shared;

namespace Modules.Ticket.Tickets;

public partial class TicketFilters
{
    /// <summary>  
    /// Search text entered by the user.   
    /// </summary>  
    public string Query { get; set; }
    public DropdownItem SelectedFilter { get; set; } = new DropdownItem();
    [Parameter] public bool FilterStatus { get; set; }
    [Parameter] public bool RefreshFilter { get; set; }
    /// <summary>  
    /// Status value supplied from the query string.   
    /// </summary>
    [SupplyParameterFromQuery(Name = "status")]
    public string TicketStatuses { get; set; }
    private List<DropdownItem> TicketStausList = new List<DropdownItem>();
    private List<int> SelectedStatuses = new List<int>();
    [Inject] private NavigationManager Router { get; set; }
    [Parameter] public EventCallback<TicketFilterEvent> OnFilter { get; set; }
    [Parameter] public EventCallback<TicketFilterEvent> OnReset { get; set; }
    /// <summary>  
    /// Change of state, if the data received in the item status is received.  
    /// </summary>  
    private void ChangeStatus(DropdownItem item)
    {
        SelectedStatuses.Clear();
        SelectedStatuses?.Add(int.Parse(item.Id));
        FilterStatus = false;
    }
    /// <summary>  
    /// This function resets the tickets status id to its default value and raises the OnReset event.   
    /// </summary>  
    private async Task OnResetFilters()
    {
        SelectedStatuses.Clear();
        // A reset sends the single status 0, meaning all statuses, with a null query.
        SelectedStatuses?.Add(0);
        await OnReset.InvokeAsync(new TicketFilterEvent { Query = null, TicketStatuses = SelectedStatuses.ToArray() });
    }

    protected override void OnInitialized()
    {
        foreach (var item in typeof(TicketStatuses).GetEnumsAsList())
        {
            TicketStausList.Add(new DropdownItem { Id = item.Id.ToString(), Name = item.Description });
        }
        // "0" stands for showing every status and is added last, after the enum values, and it is
        // the default selection.
        TicketStausList.Add(new DropdownItem { Id = "0", Name = "نمایش همه" });
        SelectedFilter = TicketStausList.FirstOrDefault(c => c.Id == "0");
        FilterStatus = false;
    }

    /// <summary>  
    /// This function filters the selected Case base on the users options.  
    /// </summary>  
    private async Task OnFilterButtonClick()
    {
        // The status choice is only applied on this click; choosing from the dropdown alone just
        // records the pending selection.
        ChangeStatus(SelectedFilter);
        QueryParamChanged();
        await OnFilter.InvokeAsync(new TicketFilterEvent { Query = Query, TicketStatuses = SelectedStatuses?.ToArray() });
        FilterStatus = true;
    }

    private void OnFilterStatus(DropdownItem item)
    {
        // FilterStatus marks the shown filter as applied; any change to status or text clears it
        // until the button is clicked again.
        if (SelectedFilter.Id != item.Id)
        {
            FilterStatus = false;
        }
        SelectedFilter = item;
    }

    private void OnSearchQueryChanged(string q)
    {

        if (Query != q)
        {
            FilterStatus = false;
        }
        Query = q;
    }

    private void QueryParamChanged()
    {
        var uri = new Uri(Router.Uri);
        // Existing query keys such as "status" are kept, and each multi-valued key is flattened
        // into one comma-joined string.
        var dictionary = QueryHelpers.ParseQuery(uri.Query).ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToString());
        // A null Query is written as an empty "q" so the key is always present and any earlier
        // search text in the address is replaced.
        dictionary["q"] = Query ?? "";
        var newUri = QueryHelpers.AddQueryString(uri.GetLeftPart(UriPartial.Path), dictionary);
        // Navigation neither forces a full reload nor replaces the history entry, so the filter
        // change adds a browser history step.
        Router.NavigateTo(newUri, false, false);
    }

    protected override async Task OnParametersSetAsync()
    {
        // RefreshFilter is a one-shot request from the parent; it is cleared locally after the
        // selection resets to "0".
        if (RefreshFilter)
        {
            Refresh();
            RefreshFilter = false;
        }
    }
    /// <summary>  
    /// This function resets the selected filter when RefreshFilter is set.  
    /// It is triggered by OnParametersSetAsync  
    /// </summary>  
    private void Refresh()
    {
        SelectedFilter = TicketStausList.FirstOrDefault(c => c.Id == "0");
        FilterStatus = false;
    }
}
