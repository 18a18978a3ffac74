/*
 * Routable Blazor page that shows tickets in two tabs, all tickets and those referred to the user,
 * and passes filter, paging and refresh requests down to the child tab components. Paging state
 * lives in the query-bound properties CurrentPage and BucketSize, whose setters recompute
 * SkipCount, and OnInitialized also reads both from the URL. A filter event picks the target grid
 * from the active tab's title, writes title and status filters into that child's request, resets
 * the URL to page 1 with size 30 and reloads the child. Role flags are derived from a cascaded
 * role title, and disposal releases whatever is held in Subscriptions.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.WebUtilities;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Models;
using Melvelin.Ticketing.Core.Domain.Shared;
namespace Modules.Ticket.Tickets;

[Route("/Ticketing")]
public partial class Tickets:ComponentBase, IDisposable
{
    #region Injectables

    [Inject] private NavigationManager _navigation { get; set; }
    [Inject] private ITicketService _ticketService { get; set; }
    [Inject] private Blazor.Services.StateService StateService { get; set; }


    #endregion

    #region Properties
    /// <summary>
    /// These titles are compared with TabPanel.Title to choose which child grid receives filter and
    /// refresh calls, so they must match the displayed panel titles exactly.
    /// </summary>
    public const string AllTabTitle = "همه تیکت ها";
    public const string RefferedTabTitle = "ارجاع به من";
    private bool IsCustomer { get; set; } = true;
    [SupplyParameterFromQuery(Name="q")] public string? Query { get; set; }
    [SupplyParameterFromQuery] public int BucketSize {
        get => _BucketSize;
        set 
        {
            _BucketSize = value;
            // The SkipCount update is queued through InvokeAsync and uses CurrentPage as it stands
            // when it runs; for example, page 3 with size 30 gives (3 - 1) * 30 = 60 rows skipped.
            InvokeAsync(() => SkipCount = (CurrentPage - 1) * value);
        }
    }
    [SupplyParameterFromQuery] public string Tab { get; set; } = "All";
    [SupplyParameterFromQuery] public int CurrentPage 
    { 
        get => _CurrentPage;
        set
        {
            _CurrentPage = value;
            // Page 1 always gives a skip of 0, whatever the bucket size.
            InvokeAsync(async () => SkipCount = (value - 1) * BucketSize);
        }
    }
    private int _CurrentPage = 1;
    private int _BucketSize = 30;
    /// <summary>
    /// Number of rows before the current page; it changes only through the CurrentPage and
    /// BucketSize setters.
    /// </summary>
    public int SkipCount { get; set; } = 0;

    public int TabActive { get; set; } = 0;
    public string Sorting { get; set; } = "CreationTime DESC";
    public bool FiltersVisibility { get; set; } = true;
    private bool IsSupportManager { get; set; } = false;
    private bool IsSupport { get; set; } = false;
    private bool IsAdmin {  get; set; } = false;


    private void ToggleFilterVisibility()
    {
        FiltersVisibility = !FiltersVisibility;
    }

    /// <summary>
    /// Every item is disposed in Dispose; nothing in this file adds to the list.
    /// </summary>
    public List<IDisposable> Subscriptions { get; set; } = new();
    public GetTicketPaginatedReponse TicketList { get; set; } = new();
    public GetTicketPaginatedReponse ReferrTicketList { get; set; } = new();
    public GetTicketPaginatedRequest request { get; set; } = new();
    public GetReferrTicketPaginatedRequest ReferrRequest { get; set; } = new();
    public Guid TicketId { get; set; }

    public bool ShowToast { get; set; } = false;

    public bool Refreshing { get; set; } = false;

    public bool AttachmentDialogVisibility { get; set; } = false;

    public bool Fetching { get; set; } = false;
    public bool FilterStatus { get; set; } = false;

    public bool RefreshFilter { get; set; } = false;

    public ReferralTab RefferedTabComponent { get; set; }
    public Blazor.Components.TabView TabViewComponent { get; set; }
    public AllTab AllTabComponent { get; set; }

    // Until a tab is clicked, the active tab is the one the TabView chose on load.
    public TabPanel ActivateTab { get => _activateTab ?? TabViewComponent?.ActiveTab; set => _activateTab = value; }
    private TabPanel _activateTab;

    /// <summary>
    /// Starts with all four statuses and is cleared and refilled from each filter event in
    /// OnFilterTickets.
    /// </summary>
    public List<TicketStatuses> StatusFilters { get; set; } = new()
    {
        TicketStatuses.Open,
        TicketStatuses.Pending,
        TicketStatuses.Deactivated,
        TicketStatuses.Close
    };

    public bool NewTicketDialogVisibility { get; set; } = false;
    private string roleTitle;
    [CascadingParameter]
    public string RoleTitle
    {
        get { return roleTitle; }
        set
        {
            // The flags are recomputed only when the role actually changes, using exact string
            // matches, so an unrecognised title leaves all three false.
            if (roleTitle != value)
            {
                roleTitle = value;
                IsCustomer = roleTitle == "مشتری";
                IsSupport = roleTitle == "پشتیبان";
                IsAdmin= roleTitle == "مدیر سیستم";
            }
        }
    }
    #endregion

    #region Lifecycle Methods
    protected override void OnInitialized()
    {
        // Each key is looked up separately in the raw query string, and int.Parse throws a
        // FormatException if CurrentPage or BucketSize is not a whole number.
        var uri = _navigation.ToAbsoluteUri(_navigation.Uri);
        if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("CurrentPage", out var currentPage))
        {
            CurrentPage = int.Parse(currentPage);
        }

        if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("BucketSize", out var bucketSize))
        {
            BucketSize = int.Parse(bucketSize);
        }
        if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("Tab", out var tabTitle))
        {
            Tab = tabTitle;
        }

    }


    #endregion

    /// <summary>
    /// Fetching brackets the whole filter run so the UI can show a loading state while the child
    /// grid reloads.
    /// </summary>
    private async Task OnResetFilterTickets(TicketFilterEvent e)
    {
        Fetching = true;
        await OnFilterTickets(e);
        Fetching = false;
    }


    private async Task OnFilterTickets(TicketFilterEvent e)
    {
        // Each incoming status value is cast to TicketStatuses; the same list object is later
        // handed to a child request, so the child sees this refill.
        StatusFilters?.Clear();
        foreach(var item in e.TicketStatuses)
        {
            StatusFilters.Add((TicketStatuses)item);
        }
        // Customers have no TabView, so no tab is active and the filter goes to the all-tickets
        // grid.
        if (ActivateTab != null)
        {
            if (ActivateTab.Title == AllTabTitle)
            {
                await AllTabFilter(e);
            }
            else if (ActivateTab.Title == RefferedTabTitle)
            {
                await RefferedTabFilter(e);
            }
        }
        else
        {
            await AllTabFilter(e);
        }
        StateHasChanged();
    }
    /// <summary>
    /// A null or empty query removes the title filter rather than searching for an empty title.
    /// </summary>
    private async Task AllTabFilter(TicketFilterEvent e)
    {
        if (string.IsNullOrEmpty(e.Query))
        {
            AllTabComponent.request.Filter.Title = null;
        }
        else
        {
            AllTabComponent.request.Filter.Title = e.Query;
        }
        // A first status of 0 is treated as "no status chosen" and expands to all four statuses;
        // otherwise the shared StatusFilters list itself is assigned.
        if (e.TicketStatuses[0] == 0)
        {
            AllTabComponent.request.Filter.statuses = new()
            {
                TicketStatuses.Open,
                TicketStatuses.Pending,
                TicketStatuses.Deactivated,
                TicketStatuses.Close
            };
        }
        else
        {
            AllTabComponent.request.Filter.statuses = StatusFilters;
        }
        // Marks a filter as applied; TabChanged reverses both flags.
        RefreshFilter = false;
        FilterStatus = true;
        // Tab "1" in the URL stands for the all-tickets tab; the grid then loads its first 30 rows
        // with skip 0, matching the URL reset.
        UpdateQueryParameters(1, 30, "1");
        await AllTabComponent.GetTicketsList(30, 0);
    }

    private async Task RefferedTabFilter(TicketFilterEvent e)
    {
        if (string.IsNullOrEmpty(e.Query))
        {
            RefferedTabComponent.request.Filter.Title = null;
        }
        else
        {
            RefferedTabComponent.request.Filter.Title = e.Query;
        }
        if (e.TicketStatuses[0] == 0)
        {
            RefferedTabComponent.request.Filter.statuses = new()
            {
                TicketStatuses.Open,
                TicketStatuses.Pending,
                TicketStatuses.Deactivated,
                TicketStatuses.Close
            };
        }
        else
        {
            RefferedTabComponent.request.Filter.statuses = StatusFilters;
        }
        RefreshFilter = false;
        FilterStatus = true;
        // Tab "0" in the URL stands for the referred tab, and the reload again starts at skip 0
        // with 30 rows.
        UpdateQueryParameters(1, 30, "0");
        await RefferedTabComponent.GetTicketsList(30, 0);
    }

    #region Helper Methods

    /// <summary>
    /// CurrentPage is set before BucketSize, so the queued SkipCount from the BucketSize setter
    /// uses the new page and size; for example, page 2 with size 50 gives 50.
    /// </summary>
    private async Task PaginatedChanged(int pageSize, int currentPage)
    {
        CurrentPage = currentPage;
        BucketSize = pageSize;
        await RefreshGrid();
    }

    private void OpenNewTicketModal()
    {
        NewTicketDialogVisibility = true;
    }

    private void OpenDetailTicketModal(TicketResponse ticket)
    {
        _navigation.NavigateTo("/Ticketing/" + ticket.Id);
    }

    private void OpenMessageModal(TicketResponse ticket)
    {
        _navigation.NavigateTo("/Ticketing/" + ticket.Id);
    }
    private void GetAllAttachments(TicketResponse ticket)
    {
        TicketId = ticket.Id;
        AttachmentDialogVisibility = true;
    }


    /// <summary>
    /// On Ok the dialog closes and the active grid reloads; on Error a message box appears; in
    /// every case the dialog ends up closed.
    /// </summary>
    private async Task OnNewTicketFormDialogClose(int? mode)
    {
        if (mode == (int)DialogResult.Ok)
        {
            NewTicketDialogVisibility = false;
            Refreshing = true;
            await RefreshGrid();
            Refreshing = false;
        }else if(mode == (int)DialogResult.Error)
        {
            Blazor.Services.MessageBox.Show("با خطا مواجه شد");
        }
        NewTicketDialogVisibility = false;
        
    }

    /// <summary>
    /// Reloads only the active tab's grid, passing null size and skip, and falls back to the
    /// all-tickets grid when no tab is active. If the active title matches neither constant,
    /// nothing loads and no toast appears, but both busy flags are still cleared.
    /// </summary>
    private async Task RefreshGrid()
    {
        Refreshing = true;
        if (ActivateTab != null)
        {
            if (ActivateTab.Title == AllTabTitle)
            {
                await AllTabComponent.GetTicketsList(null, null);
                ToastService.Success("با موفقیت بروزرسانی شد");
            }
            else if (ActivateTab.Title == RefferedTabTitle)
            {
                await RefferedTabComponent.GetTicketsList(null, null);
                ToastService.Success("با موفقیت بروزرسانی شد");
            }

        }
        else
        {
            await AllTabComponent.GetTicketsList(null, null);
            ToastService.Success("با موفقیت بروزرسانی شد");
        }
        Refreshing = false;
        Fetching = false;
    }

    /// <summary>
    /// Storing the panel makes ActivateTab stop falling back to TabView's load-time choice, and
    /// switching tabs clears the applied-filter state and resets the URL to page 1.
    /// </summary>
    private void TabChanged(TabPanel panel)
    {
        ActivateTab = panel;
        FilterStatus = false;
        RefreshFilter = true;
        if (panel.Title == AllTabTitle)
        {
            UpdateQueryParameters(1, 30, "1");
        }
        else
        {
            UpdateQueryParameters(1, 30, "0");
        }
    }
    #endregion

    #region  Dispose Methods
    public void Dispose()
    {
        foreach (IDisposable subscription in Subscriptions)
            subscription.Dispose();
    }
    #endregion

   
    /// <summary>
    /// The attachment dialog closes whatever the result; only Error also shows a message.
    /// </summary>
    protected void ShowAllAttachmentsClose(int? mode)
    {
        if (mode == (int)DialogResult.Ok)
        {
            AttachmentDialogVisibility = false;
        }else if(mode == (int)DialogResult.Error)
        {
            Blazor.Services.MessageBox.Error("با خطا مواجه شد");
        }
        AttachmentDialogVisibility = false;
    }

    /// <summary>
    /// The parameters shadow the properties of the same names, so only the values passed here reach
    /// the URL.
    /// </summary>
    private void UpdateQueryParameters(int CurrentPage = 1 , int BucketSize = 30, string Tab="0")
    {
        var newQueryParameters = new Dictionary<string, object>();
        newQueryParameters.Add("CurrentPage", CurrentPage.ToString());
        newQueryParameters.Add("BucketSize", BucketSize.ToString());
        newQueryParameters.Add("Tab", Tab);

        // Sets or replaces the three keys on the current URI while keeping any other query
        // parameters.
        var newUrl = _navigation.GetUriWithQueryParameters(newQueryParameters);

        // With forceLoad false the router navigates client-side, so the page is not reloaded from
        // the server.
        _navigation.NavigateTo(newUrl,false);
    }

}
