/*
 * Renders the detail page for the ticket named by the route value TicketId: a header, a side
 * panel, a chat area, role-dependent action buttons and three dialogs. On initialization it loads
 * the ticket through the ticket service and caches its ticket status and last-case status, which
 * the render tree reads to decide which buttons appear. The cascaded RoleTitle sets IsCustomer,
 * which switches button labels, the message form and the actions offered. Dialogs open by setting
 * visibility flags. When a message or referral dialog closes with a success result, the ticket is
 * reloaded and RefreshId is replaced so the chat component receives a new value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.WebUtilities;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Cases;
using Modules.Ticket.Tickets;

namespace Modules.Ticket.Blazor.Pages.TicketDetail;

/// <summary>
/// TicketId is parsed with Guid.Parse during every render, so a route value that is not a GUID
/// throws FormatException while rendering; the same parse inside GetTicketByIdAsync is caught there
/// instead.
/// </summary>
[Microsoft.AspNetCore.Components.Route("/ticketing/{TicketId}")]
public class TicketDetail : ComponentBase, IDisposable
{
    [Parameter] public string TicketId { get; set; } // Current Ticket

    [Parameter] public bool NewMessageDialogVisibility { get; set; } // New Message (Customer or Support)

    [Parameter] public bool NewReferralDialogVisibility { get; set; } // New Referral (Support)

    [Parameter] public bool AttachmentDialogVisibility { get; set; } // Ticket Attachments (Customer or Support)

    /// <summary>
    /// Set to an empty TicketResponse before the first await of initialization, then replaced by
    /// the fetched ticket, so renders never see the initial null from this property.
    /// </summary>
    [Parameter] public TicketResponse Ticket { get; set; }

    [Parameter] public GetCaseListResponse CasesList { get; set; }

    [Parameter] public bool IsCustomer { get; set; }

    [Parameter] public bool ShowToast { get; set; }

    [Parameter] public bool ShowRefreshing { get; set; } = false;

    public bool Refreshing { get; set; } = false;

    /// <summary>
    /// Cached copies of the ticket and last-case statuses as raw ints, refreshed only when
    /// GetTicketByIdAsync gets a non-null ticket; the action buttons compare them with enum values
    /// cast to int.
    /// </summary>
    public int? Casestatus { get; set; }
    public int? Ticketstatus { get; set; }

    [Inject] private StateService StateService { get; set; }

    [Inject] private NavigationManager Router { get; set; }

    [Inject] private ICaseService _caseService { get; set; }

    [Inject] private ITicketService _ticketService { get; set; }

    /// <summary>
    /// Passed to the chat component as OnRefresh; assigning a fresh Guid makes that parameter
    /// differ from the previous render.
    /// </summary>
    private Guid RefreshId { get; set; }

    /// <summary>
    /// Every entry is disposed in Dispose; the list is re-created during initialization if it was
    /// set to null.
    /// </summary>
    public List<IDisposable> Subscriptions { get; set; } = new();

    /// <summary>
    /// Bound from the query string of the detail URL and carried back to the list page by
    /// ShowTicketList.
    /// </summary>
    [SupplyParameterFromQuery] public int BucketSize { get; set; }
    [SupplyParameterFromQuery] public int CurrentPage { get; set; }
    [SupplyParameterFromQuery] public string Tab { get; set; } = "All";

    /// <summary>
    /// Reused on each back navigation; its three keys are overwritten, not appended, so repeated
    /// clicks do not grow it.
    /// </summary>
    [Parameter] public Dictionary<string, object> Queries { get; set; } = new();

    /// <summary>
    /// The render tree is built by hand. Each sequence number is a fixed literal so that Blazor's
    /// diffing can match frames between renders, so changing or reusing one alters how existing
    /// elements are matched and updated. Layout: an outer vertical FlexLayout holding the header
    /// and body, followed by three top-level dialogs.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FlexLayout>(0);
        builder.AddComponentParameter(1, "Align", false);
        builder.AddComponentParameter(2, "StyleClass", "h-100");
        builder.AddComponentParameter(3, "Vertical", true);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(page =>
        {
            page.OpenComponent<FlexLayout>(5);
            page.AddComponentParameter(6, "StyleClass", "h-full mb-2 justify-content-between");
            page.AddAttribute(7, "ChildContent", (RenderFragment)(header =>
            {
                header.OpenComponent<FlexLayout>(8);
                header.AddComponentParameter(9, "StyleClass", "w-4 justify-content-between");
                header.AddComponentParameter(10, "Spacing", 2);
                header.AddAttribute(11, "ChildContent", (RenderFragment)(toolbar =>
                {
                    toolbar.OpenComponent<FlexLayout>(12);
                    toolbar.AddComponentParameter(13, "StyleClass", "flex-grow-1");
                    toolbar.AddAttribute(14, "ChildContent", (RenderFragment)(title =>
                    {
                        title.OpenElement(15, "button");
                        // The back button rebuilds the list URL from the current query string; see
                        // ShowTicketList.
                        title.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowTicketList));
                        title.OpenComponent<RightArrowIcon>(17);
                        title.CloseComponent();
                        title.CloseElement();
                        title.OpenComponent<FlexLayout>(19);
                        title.AddComponentParameter(20, "Spacing", 2);
                        title.AddAttribute(21, "ChildContent", (RenderFragment)(label =>
                        {
                            label.OpenComponent<Label>(22);
                            label.AddComponentParameter(23, "StyleClass", "font-bold");
                            // Read on every render; after initialization Ticket is at least an
                            // empty TicketResponse, so this depends on License being set on that
                            // object.
                            label.AddComponentParameter(24, "Value", Ticket.License.Title);
                            label.CloseComponent();
                        }));
                        title.CloseComponent();
                    }));
                    toolbar.CloseComponent();

                    toolbar.OpenComponent<FlexLayout>(26);
                    toolbar.AddAttribute(27, "ChildContent", (RenderFragment)(status =>
                    {
                        status.OpenComponent<CaseBadgeStatus>(28);
                        status.AddComponentParameter(29, "Value", (CaseStatuses)Ticket?.LastCase.Status);
                        status.CloseComponent();
                        status.AddMarkupContent(30, "<div class=\"border-left-1 border-300 h-2rem\"></div>");
                        status.OpenElement(31, "button");
                        status.AddAttribute(32, "class", "toolbar-button");
                        status.AddAttribute(33, "type", "button");
                        status.AddAttribute(34, "title", "بروزرسانی");
                        status.OpenElement(35, "button");
                        status.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                        {
                            // Assigning a new Guid and letting the event callback re-render passes
                            // a changed OnRefresh value to TicketDetailChat below.
                            RefreshId = Guid.NewGuid();
                        }));
                        status.OpenComponent<RefreshIcon>(37);
                        status.CloseComponent();
                        status.CloseElement();
                        status.CloseElement();
                    }));
                    toolbar.CloseComponent();
                }));
                header.CloseComponent();
            }));
            page.CloseComponent();

            page.OpenComponent<FlexLayout>(39);
            page.AddComponentParameter(40, "Align", false);
            page.AddComponentParameter(41, "StyleClass", "h-full");
            page.AddComponentParameter(42, "Spacing", 3);
            page.AddAttribute(43, "ChildContent", (RenderFragment)(body =>
            {
                body.OpenComponent<FlexLayout>(44);
                body.AddComponentParameter(45, "StyleClass", "p-3 p w-4 bg-white shadow-2 border-round border-1 border-300");
                body.AddComponentParameter(46, "Align", false);
                body.AddAttribute(47, "ChildContent", (RenderFragment)(side =>
                {
                    side.OpenComponent<TicketSideInfo>(48);
                    side.AddComponentParameter(49, "Ticket", Ticket);
                    side.AddComponentParameter(50, "IsCustomer", IsCustomer);
                    side.CloseComponent();
                }));
                body.CloseComponent();
                body.AddMarkupContent(51, "<hr>");
                body.OpenComponent<FlexLayout>(52);
                body.AddComponentParameter(53, "StyleClass", "h-full p w-8 shadow-2 border-round border-1 border-300");
                body.AddAttribute(54, "ChildContent", (RenderFragment)(main =>
                {
                    main.OpenComponent<FlexLayout>(55);
                    main.AddComponentParameter(56, "Vertical", true);
                    main.AddComponentParameter(57, "StyleClass", "w-full");
                    main.AddComponentParameter(58, "Spacing", 3);
                    main.AddAttribute(59, "ChildContent", (RenderFragment)(chat =>
                    {
                        chat.OpenComponent<TicketDetailChat>(60);
                        // The chat gets the refresh token and the parsed ticket id; only the token
                        // changes between refreshes.
                        chat.AddComponentParameter(61, "OnRefresh", RefreshId);
                        chat.AddComponentParameter(62, "TicketId", Guid.Parse(TicketId));
                        chat.CloseComponent();
                        chat.AddMarkupContent(63, "<hr>");
                        chat.OpenComponent<FlexLayout>(64);
                        chat.AddComponentParameter(65, "StyleClass", "w-full p-4");
                        chat.AddComponentParameter(66, "Spacing", 2);
                        chat.AddAttribute(67, "ChildContent", (RenderFragment)(actions =>
                        {
                            // Button rules by case: a customer on a ticket that is not Deactivated
                            // sees the new-message button unless the last case is DoneCustomer, in
                            // which case no message button appears, because the else-branch
                            // requires a support user. Support on a ticket that is neither Close
                            // nor Deactivated sees the reply button and, from the block below, the
                            // referral button. The attachments button is rendered in every case.
                            if (Ticketstatus != (int)TicketStatuses.Deactivated)
                            {
                                // The case status is read live here while the ticket status uses
                                // the cached field; both are updated together in
                                // GetTicketByIdAsync, so they agree after each successful fetch.
                                if (IsCustomer && GetCasestatus() != (int)CaseStatuses.DoneCustomer)
                                {
                                    actions.OpenComponent<Button>(68);
                                    actions.AddComponentParameter(69, "StyleClass", "h-2rem");
                                    actions.AddComponentParameter(70, "Severity", "melvelin");
                                    actions.AddComponentParameter(71, "OnClick", EventCallback.Factory.Create(this, OnOpenNewMesssageForm));
                                    actions.AddComponentParameter(72, "Value", "پیام جدید");
                                    actions.CloseComponent();
                                }
                                else if (!IsCustomer && Ticketstatus != (int)TicketStatuses.Close)
                                {
                                    actions.OpenComponent<Button>(73);
                                    actions.AddComponentParameter(74, "StyleClass", "h-2rem");
                                    actions.AddComponentParameter(75, "Severity", "melvelin");
                                    actions.AddComponentParameter(76, "OnClick", EventCallback.Factory.Create(this, OnOpenNewMesssageForm));
                                    actions.AddComponentParameter(77, "Value", "پاسخ به مشتری");
                                    actions.CloseComponent();
                                }
                            }

                            // Repeats the support-side conditions so that referral is offered
                            // alongside the reply button.
                            if (!IsCustomer && Ticketstatus != (int)TicketStatuses.Close && Ticketstatus != (int)TicketStatuses.Deactivated)
                            {
                                actions.OpenComponent<Button>(78);
                                actions.AddComponentParameter(79, "StyleClass", "h-2rem");
                                actions.AddComponentParameter(80, "Severity", "secondary");
                                actions.AddComponentParameter(81, "OnClick", EventCallback.Factory.Create(this, OnOpenNewReferralForm));
                                actions.AddComponentParameter(82, "Value", "ارجاع به کارشناس");
                                actions.CloseComponent();
                            }

                            // Rendered unconditionally, for both roles and every status.
                            actions.OpenComponent<Button>(83);
                            actions.AddComponentParameter(84, "StyleClass", "h-2rem");
                            actions.AddComponentParameter(85, "OnClick", EventCallback.Factory.Create(this, () =>
                            {
                                AttachmentDialogVisibility = true;
                            }));
                            actions.AddComponentParameter(86, "Outlined", true);
                            actions.AddComponentParameter(87, "Severity", "primary");
                            actions.AddComponentParameter(88, "Value", "نمایش همه پیوست ها");
                            actions.CloseComponent();
                        }));
                        chat.CloseComponent();
                    }));
                    main.CloseComponent();
                }));
                body.CloseComponent();
            }));
            page.CloseComponent();
        }));
        builder.CloseComponent();

        // All three dialogs are part of every render; only their Visibility flags decide whether
        // they show, so opening one is just setting its flag and re-rendering.
        builder.OpenComponent<DynamicDialog>(90);
        builder.AddComponentParameter(91, "Header", IsCustomer ? "پیام جدید" : "پاسخ به مشتری");
        builder.AddComponentParameter(92, "Style", "max-width: 40rem;");
        builder.AddComponentParameter(93, "BodytStyleClass", "p-3");
        builder.AddComponentParameter(94, "Visibility", NewMessageDialogVisibility);
        // Writes the dialog's own visibility changes back to the flag, keeping it in step when the
        // dialog closes itself; otherwise the next render would reopen it.
        builder.AddComponentParameter(95, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value =>
        {
            NewMessageDialogVisibility = value;
        }));
        builder.AddAttribute(96, "ChildContent", (RenderFragment)(dialog =>
        {
            // The customer form is rendered and the lambda returns early, so only one of the two
            // forms is ever added.
            if (IsCustomer)
            {
                dialog.OpenComponent<NewMessageCustomer>(97);
                dialog.AddComponentParameter(98, "TicketId", Guid.Parse(TicketId));
                // A non-null CaseResponse from the form triggers a reload in
                // OnNewMessageDialogClose; null just closes the dialog.
                dialog.AddComponentParameter(99, "OnClosing", EventCallback.Factory.Create<CaseResponse>(this, args => OnNewMessageDialogClose(args)));
                dialog.CloseComponent();
                return;
            }

            dialog.OpenComponent<NewMessageSupport>(100);
            dialog.AddComponentParameter(101, "TicketId", Guid.Parse(TicketId));
            dialog.AddComponentParameter(102, "OnClosing", EventCallback.Factory.Create<CaseResponse>(this, args => OnNewMessageDialogClose(args)));
            dialog.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<DynamicDialog>(104);
        builder.AddComponentParameter(105, "Header", "ارجاع به کارشناس");
        builder.AddComponentParameter(106, "Style", "max-width: 40rem;");
        builder.AddComponentParameter(107, "BodytStyleClass", "p-3");
        builder.AddComponentParameter(108, "Visibility", NewReferralDialogVisibility);
        builder.AddComponentParameter(109, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value =>
        {
            NewReferralDialogVisibility = value;
        }));
        builder.AddAttribute(110, "ChildContent", (RenderFragment)(dialog =>
        {
            dialog.OpenComponent<NewReferralSupport>(111);
            dialog.AddComponentParameter(112, "TicketId", Guid.Parse(TicketId));
            // The referral form reports an int? mode that OnNewReferralDialogClose maps to reload
            // (1), error toast (2) or plain close.
            dialog.AddComponentParameter(113, "OnClosing", EventCallback.Factory.Create<int?>(this, OnNewReferralDialogClose));
            dialog.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<DynamicDialog>(115);
        builder.AddComponentParameter(116, "Header", "همه پیوست ها");
        builder.AddComponentParameter(117, "Style", "max-width: 40rem;");
        builder.AddComponentParameter(118, "Visibility", AttachmentDialogVisibility);
        builder.AddComponentParameter(119, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value =>
        {
            AttachmentDialogVisibility = value;
        }));
        builder.AddAttribute(120, "ChildContent", (RenderFragment)(dialog =>
        {
            dialog.OpenComponent<ShowAllAttachments>(121);
            // The ticket id comes from the loaded Ticket here, not from the route value used by
            // the other dialogs.
            dialog.AddComponentParameter(122, "TicketId", (Guid?)Ticket.Id);
            dialog.AddComponentParameter(123, "OnClosing", EventCallback.Factory.Create<int?>(this, () =>
            {
                // The dialog is hidden whatever value the form passes.
                AttachmentDialogVisibility = false;
            }));
            dialog.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        Console.WriteLine($"ticket detail of ticket id => {TicketId}");
    }

    protected override async Task OnInitializedAsync()
    {
        // Guards against the property having been set to null before initialization, which would
        // make Dispose throw.
        Subscriptions ??= new List<IDisposable>();
        // Placeholders are assigned before the first await, so the render that happens while the
        // fetch is pending has non-null objects.
        CasesList = new GetCaseListResponse();
        Ticket = new TicketResponse();
        // The ticket is fetched before the case list, so the cached statuses are set first.
        await GetTicketByIdAsync();
        await GetCasesListAsync();
    }

    private void ShowTicketList()
    {
        // The query values are re-read from the live URI, so the values sent back are the ones
        // currently in the address bar. int.Parse throws on a non-numeric value.
        var uri = Router.ToAbsoluteUri(Router.Uri);

        // Each key is applied only if present; otherwise the value bound by
        // SupplyParameterFromQuery is kept.
        if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("CurrentPage", out var currentPageStr))
        {
            CurrentPage = int.Parse(currentPageStr);
        }

        if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("BucketSize", out var bucketSizeStr))
        {
            BucketSize = int.Parse(bucketSizeStr);
        }

        if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("Tab", out var tabStr))
        {
            Tab = tabStr;
        }

        // Example: current URI ".../ticketing/{id}?CurrentPage=3&BucketSize=10&Tab=All" navigates
        // to BaseUri + "Ticketing" with CurrentPage=3, BucketSize=10 and Tab=All as query
        // parameters.
        string ticketUrl = Router.BaseUri + "Ticketing";
        Queries["CurrentPage"] = CurrentPage;
        Queries["BucketSize"] = BucketSize;
        Queries["Tab"] = Tab;
        var urlWithQueryParameters = Router.GetUriWithQueryParameters(ticketUrl, Queries);
        Router.NavigateTo(urlWithQueryParameters);
    }

    private string roleTitle;

    /// <summary>
    /// Cascaded from an ancestor; IsCustomer is derived here rather than supplied directly.
    /// </summary>
    [CascadingParameter]
    public string RoleTitle
    {
        get => roleTitle;
        set
        {
            // Only a changed value recomputes IsCustomer, which is true exactly when the role
            // title equals the fixed literal below.
            if (roleTitle != value)
            {
                roleTitle = value;
                IsCustomer = roleTitle == "مشتری";
            }
        }
    }

    private async Task GetCasesListAsync()
    {
        try
        {
            var request = new GetCaseListPaginatedRequest { Sorting = "Id" };
            request.Filter = new CaseFilter
            {
                TicketId = Guid.Parse(TicketId)
            };
        }
        catch (Exception e)
        {
        }
    }

    private async Task OnRefreshCaseListAsync()
    {
        ToastService.Show($"گفتگو بروزرسانی شد");
        await GetCasesListAsync();
    }

    private string GetCaseStatusValue()
        => Modules.Ticket.Ticket.EnumHelper.GetDescription<CaseStatuses>((CaseStatuses)Ticket.LastCase.Status);

    private string GetTicketStatusValue()
        => Modules.Ticket.Ticket.EnumHelper.GetDescription<TicketStatuses>((TicketStatuses)Ticket?.Status);

    private async Task GetTicketByIdAsync()
    {
        try
        {
            // Guid.Parse on a malformed TicketId throws inside the try, so it is swallowed like a
            // service failure.
            GetTicketByIdRequest getTicketByIdRequest = new GetTicketByIdRequest();

            getTicketByIdRequest.Id = Guid.Parse(TicketId);

            var ticket = await _ticketService.GetAsync(getTicketByIdRequest);

            // On success the ticket replaces the current one and both cached statuses are
            // recomputed from it.
            if (ticket != null)
            {
                Ticket = ticket;
                Casestatus = GetCasestatus();
                Ticketstatus = GetTicketstatus();
            }

            // A null result resets Ticket to an empty response; the cached statuses keep their
            // previous values in that case.
            if (ticket == null)
            {
                Ticket = new TicketResponse();
            }
        }
        catch (Exception e)
        {
        }

        // Called even after a swallowed exception, so the page re-renders with whatever Ticket now
        // holds.
        StateHasChanged();
    }

    private void OnOpenNewMesssageForm()
    {
        NewMessageDialogVisibility = true;
    }

    private async Task OnNewMessageDialogClose(CaseResponse? newCase)
    {
        // Only a created case triggers the reload. Order matters: the ticket is reloaded first so
        // statuses and buttons update, then RefreshId changes so the chat picks up the new message
        // on the same render.
        if (newCase != null)
        {
            Refreshing = true;
            await GetTicketByIdAsync();
            await GetCasesListAsync();
            RefreshId = Guid.NewGuid();
            Refreshing = false;
            NewMessageDialogVisibility = false;
        }

        NewMessageDialogVisibility = false;
    }

    /// <summary>
    /// Mode 1 reloads the ticket and bumps RefreshId, mode 2 shows an error toast, and any other
    /// value, including null, only closes the dialog.
    /// </summary>
    private async Task OnNewReferralDialogClose(int? mode)
    {
        if (mode == 1)
        {
            Refreshing = true;
            await GetTicketByIdAsync();
            await GetCasesListAsync();
            NewReferralDialogVisibility = false;
            Refreshing = false;
            RefreshId = Guid.NewGuid();
        }
        else if (mode == 2)
        {
            ToastService.Show("با خطا مواجه شد");
        }

        NewReferralDialogVisibility = false;
    }

    private void OnOpenNewReferralForm()
    {
        NewReferralDialogVisibility = true;
    }

    /// <summary>
    /// Releases every entry in Subscriptions when the component is removed.
    /// </summary>
    public void Dispose()
    {
        foreach (var subscription in Subscriptions)
        {
            subscription.Dispose();
        }
    }


    /// <summary>
    /// The null-conditional yields null when Ticket is null; the cast exposes the status as int?
    /// for comparison with enum casts.
    /// </summary>
    private int? GetTicketstatus()
    {
        return (int?)Ticket?.Status;
    }

    /// <summary>
    /// Reads the status of the ticket's last case, so LastCase must be set on the loaded ticket.
    /// </summary>
    private int? GetCasestatus()
    {
        return (int?)Ticket?.LastCase.Status;
    }
}
