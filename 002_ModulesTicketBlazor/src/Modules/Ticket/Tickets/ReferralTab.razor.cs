/*
 * Shows the user's referred tickets as a list of TicketCard items with a separate paginator, plus
 * dialogs for a new ticket and for a ticket's attachments, a toast and a loading overlay. Paging
 * state lives in CurrentPage and BucketSize, which are read from the URL at start-up, and their
 * setters recompute SkipCount. GetTicketsList sends the page size, SkipCount and Sorting to the
 * ticket service. A page change from either list goes to PaginatedChanged, which updates both
 * values, reloads through RefreshGrid and writes them back into the query string. A cascaded role
 * title sets the IsCustomer, IsSupport and IsSupportManager flags.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Primitives;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared.Components;
using Modules.Ticket.Blazor.Shared.Components.DataGrid;
using Melvelin.Shared.Auth.Roles;
using Melvelin.Shared.FileStoring;
using System.Reactive;
using Melvelin.Ticketing.Core.Domain.Shared;

namespace Modules.Ticket.Tickets
{
    public class ReferralTab :ComponentBase, IDisposable
    {
        [Inject] private NavigationManager _navigation { get; set; }
        [Inject] private ITicketService? _ticketService { get; set; }
        /// <summary>
        /// Every fetch sends this as the sort expression, so the newest tickets come first unless a
        /// parent passes another value.
        /// </summary>
        [Parameter] public string Sorting { get; set; } = "CreationTime DESC";
        [SupplyParameterFromQuery] public string Tab { get; set; } = "inbox";
        private int _CurrentPage = 1;
        private int _BucketSize = 30;
        [SupplyParameterFromQuery(Name = "q")] public string Query { get; set; }
        [SupplyParameterFromQuery(Name = "status")] public string TicketStatusId { get; set; }
        /// <summary>
        /// GetTicketsList uses this offset when no explicit skip is given. The CurrentPage and
        /// BucketSize setters keep it equal to (CurrentPage - 1) * BucketSize.
        /// </summary>
        [Parameter] public int SkipCount { get; set; }
        [SupplyParameterFromQuery]
        public int BucketSize
        {
            get
            {
                return _BucketSize;
            }
            set
            {
                _BucketSize = value;
                // Recomputes the offset for the current page with the new size. For example,
                // CurrentPage 2 with size 50 gives SkipCount 50.
                InvokeAsync(async () =>                {
                    SkipCount = (CurrentPage - 1) * value;                    
                }
                );
            }
        }
        private string roleTitle;
        [CascadingParameter]
        public string RoleTitle
        {
            get
            {
                return roleTitle;
            }
            set
            {

                // A null or unchanged title is ignored, so the three flags keep their values.
                // Otherwise each flag is true only for its exact role title, and a title that
                // matches none of them sets all three to false.
                if (value != null && roleTitle != value)
                {
                    roleTitle = value;
                    IsCustomer = roleTitle == "مشتری";
                    IsSupportManager = roleTitle == "مدیر پشتیبانی";
                    IsSupport = roleTitle == "پشتیبان";
                }

            }
        }
        [SupplyParameterFromQuery]
        public int CurrentPage
        {
            get
            {
                return _CurrentPage;
            }
            set
            {
                _CurrentPage = value;
                InvokeAsync(async () =>
                {
                    // Uses the new page with the current size. For example, page 3 with size 30
                    // gives SkipCount 60, and page 1 always gives 0.
                    SkipCount = (value - 1) * BucketSize;
                }
                );
            }
        }
        public Guid TicketId { get; set; }
        public bool ShowToast { get; set; } = false;
        public bool Refreshing { get; set; } = false;
        public bool AttachmentDialogVisibility { get; set; } = false;
        public bool Fetching { get; set; } = false;
        public string ToastSummery { get; set; }
        /// <summary>
        /// Each entry is disposed when the component is disposed.
        /// </summary>
        public List<IDisposable> Subscriptions { get; set; } = new();
        public GetTicketPaginatedReponse TicketList { get; set; } = new();
        /// <summary>
        /// One request object is reused across fetches, and GetTicketsList overwrites its paging
        /// and sorting fields each time.
        /// </summary>
        public GetReferrTicketPaginatedRequest request { get; set; } = new();
        [Inject] private StateService StateService { get; set; }
        [Parameter] public bool IsCustomer { get; set; } = false;
        [Parameter] public bool IsSupport { get; set; } = true;
        [Parameter] public bool IsSupportManager { get; set; } = false;
        public bool NewTicketDialogVisibility { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<style>\r\n    .scroll-custom {\r\n    height: 90%;\r\n    }\r\n\r\n    .paginator {\r\n    position: absolute;\r\n    bottom: 0;\r\n    width: 100%;\r\n    text-align: center;\r\n    padding: 10px;\r\n    }\r\n</style>\r\n");
            builder.OpenElement(1, "section");
            builder.AddAttribute(2, "style", "height:75vh;");
            builder.AddAttribute(3, "class", "relative");

            // Paginator is off here because the DataPaginator section below also reports paging.
            // Both report (pageSize, currentPage) tuples to PaginatedChanged.
            builder.OpenComponent<ItemList<TicketResponse>>(4);
            builder.AddComponentParameter(5, "BucketSize", BucketSize);
            builder.AddComponentParameter(6, "CurrentPage", CurrentPage);
            builder.AddComponentParameter(7, "Paginator", false);
            builder.AddComponentParameter(8, "StyleClass", "bg-white flex flex-column gap-2");
            builder.AddComponentParameter(9, "OnPageRequested", EventCallback.Factory.Create<(int, int)>(this, e => PaginatedChanged(e.Item1, e.Item2)));
            builder.AddComponentParameter(10, "OnPageSizeChanged", EventCallback.Factory.Create<(int, int)>(this, e => PaginatedChanged(e.Item1, e.Item2)));
            builder.AddComponentParameter(11, "DataSource", (IEnumerable<TicketResponse>)TicketList.Items);
            builder.AddComponentParameter(12, "TotalItems", TicketList.TotalCount);
            builder.AddAttribute(13, "ItemTemplate", (RenderFragment<TicketResponse>)(item => itemBuilder =>
            {
                itemBuilder.OpenComponent<TicketCard>(14);
                itemBuilder.AddComponentParameter(15, "IsCustomer", IsCustomer);
                itemBuilder.AddComponentParameter(16, "Ticket", item);
                itemBuilder.AddComponentParameter(17, "OnRefresh", EventCallback.Factory.Create(this, OnRefresh));
                itemBuilder.AddComponentParameter(18, "OnAttachmentsClicked", EventCallback.Factory.Create<TicketResponse>(this, GetAllAttachments));
                // When a card reports that it is closing, this clears the Refreshing flag that
                // drives the overlay.
                itemBuilder.AddComponentParameter(19, "OnClosing", EventCallback.Factory.Create(this, () => { Refreshing = false; }));
                itemBuilder.CloseComponent();
            }));
            builder.AddAttribute(20, "EmptyTemplate", (RenderFragment)(emptyBuilder =>
            {
                emptyBuilder.OpenComponent<FlexLayout>(21);
                emptyBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(layoutBuilder =>
                {
                    layoutBuilder.OpenComponent<Label>(23);
                    layoutBuilder.AddComponentParameter(24, "Value", "صندوق شما خالی است");
                    layoutBuilder.CloseComponent();
                }));
                emptyBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(25, "\r\n\r\n    ");

            builder.OpenElement(26, "section");
            builder.AddAttribute(27, "class", "p-3 w-full flex align-items-center bottom-1 paginator");
            builder.OpenComponent<DataPaginator>(28);
            // When TicketList is null, TicketList?.TotalCount is null and Convert.ToInt32 turns it
            // into 0.
            builder.AddComponentParameter(29, "NumberOfRecords", (long)Convert.ToInt32(TicketList?.TotalCount));
            builder.AddComponentParameter(30, "CurrentPage", CurrentPage);
            builder.AddComponentParameter(31, "OnPageSizeChanged", EventCallback.Factory.Create<(int, int)>(this, args => PaginatedChanged(args.Item1, args.Item2)));
            builder.AddComponentParameter(32, "En", false);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.AddMarkupContent(33, "\r\n\r\n");

            builder.OpenComponent<DynamicDialog>(34);
            builder.AddComponentParameter(35, "BodytStyleClass", "p-3");
            builder.AddComponentParameter(36, "Style", "max-width: 60rem;");
            builder.AddComponentParameter(37, "Header", "تیکت جدید");
            builder.AddComponentParameter(38, "Maximizable", false);
            // The dialog is bound both ways: VisibilityChanged writes its state back, so the next
            // render keeps the dialog open or closed as the user left it.
            builder.AddComponentParameter(39, "Visibility", NewTicketDialogVisibility);
            builder.AddComponentParameter(40, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { NewTicketDialogVisibility = value; }));
            builder.AddAttribute(41, "ChildContent", (RenderFragment)(dialogBuilder =>
            {
                dialogBuilder.OpenComponent<NewTicket>(42);
                dialogBuilder.AddComponentParameter(43, "OnClosing", EventCallback.Factory.Create<int?>(this, OnNewTicketFormDialogClose));
                dialogBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(44, "\r\n\r\n");

            builder.OpenComponent<DynamicDialog>(45);
            builder.AddComponentParameter(46, "Header", "همه پیوست ها");
            builder.AddComponentParameter(47, "Style", "max-width: 40rem;");
            builder.AddComponentParameter(48, "Maximizable", false);
            builder.AddComponentParameter(49, "Visibility", AttachmentDialogVisibility);
            builder.AddComponentParameter(50, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { AttachmentDialogVisibility = value; }));
            builder.AddAttribute(51, "ChildContent", (RenderFragment)(dialogBuilder =>
            {
                dialogBuilder.OpenComponent<ShowAllAttachments>(52);
                // GetAllAttachments sets TicketId at the same time as it opens this dialog.
                dialogBuilder.AddComponentParameter(53, "TicketId", (Guid?)TicketId);
                dialogBuilder.AddComponentParameter(54, "VisibleEmptyContent", true);
                dialogBuilder.AddComponentParameter(55, "OnClosing", EventCallback.Factory.Create<int?>(this, () => { AttachmentDialogVisibility = false; }));
                dialogBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(56, "\r\n\r\n");

            builder.OpenComponent<FadingToast>(57);
            builder.AddComponentParameter(58, "Summery", ToastSummery);
            builder.AddComponentParameter(59, "Visibility", ShowToast);
            builder.AddComponentParameter(60, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { ShowToast = value; }));
            builder.CloseComponent();
            builder.AddMarkupContent(61, "\r\n\r\n");

            builder.OpenComponent<Loading>(62);
            // The overlay shows while either a plain fetch or a refresh is under way.
            builder.AddComponentParameter(63, "IsLoading", Fetching || Refreshing);
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {              
            // Reads the page, size and tab straight from the current URL. A non-numeric
            // CurrentPage or BucketSize value makes int.Parse throw.
            var uri = _navigation.ToAbsoluteUri(_navigation.Uri);
            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("CurrentPage", out var currentPageValue))
            {
                CurrentPage = int.Parse(currentPageValue);
            }
            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("BucketSize", out var bucketSizeValue))
            {
                BucketSize = int.Parse(bucketSizeValue);
            }
            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("Tab", out var tabValue))
            {
                Tab = tabValue;
            }            
            // Loads the first list with whatever page and size were found, or page 1 with size 30
            // by default.
            await RefreshGrid();
            StateHasChanged();
            
        }
        /// <summary>
        /// The parameters hide the properties of the same names. A null argument falls back to the
        /// property, which is how RefreshGrid uses the current size and offset.
        /// </summary>
        public async Task GetTicketsList(int? BucketSize, int? SkipCount)
        {
            try
            {
                // Fetching keeps the loading overlay visible while the request is in flight.
                Fetching = true;
                request.MaxResultCount = BucketSize ?? this.BucketSize;
                request.SkipCount = SkipCount ?? this.SkipCount;
                request.Sorting = Sorting;
                // A call the server refuses gives null, which keeps the previous list.
                TicketList = await _ticketService.GetReferrTicketPaginatedAsync(request) ?? TicketList;
                Fetching = false;
                StateHasChanged();
            }
            catch
            {
                // On failure, TicketList keeps its previous value and Fetching is cleared.
                MessageBox.Error("هنگام دریافت تیکت ها خطایی رخ داده است");
                Fetching = false;
                StateHasChanged();
            }
        }
        /// <summary>
        /// CurrentPage is set before BucketSize so that the last SkipCount computed uses both new
        /// values. For example, page 4 with size 20 ends at SkipCount 60. The URL is updated only
        /// after the reload finishes.
        /// </summary>
        private async Task PaginatedChanged(int pageSize, int currentPage)
        {
            CurrentPage = currentPage;
            BucketSize = pageSize;
            await RefreshGrid();
            UpdateQueryParameters(CurrentPage, BucketSize);
        }
        private void OpenNewTicketModal()
        {
            NewTicketDialogVisibility = true;
        }
        /// <summary>
        /// This method and OpenMessageModal both navigate to the ticket's page under /Ticketing/
        /// using its Id.
        /// </summary>
        private void OpenDetailTicketModal(TicketResponse ticket)
        {           
            _navigation.NavigateTo("/Ticketing/" + ticket.Id.ToString());
        }
        private void OpenMessageModal(TicketResponse ticket)
        {
            _navigation.NavigateTo("/Ticketing/" + ticket.Id.ToString());
        }
        private void GetAllAttachments(TicketResponse ticket)
        {
            AttachmentDialogVisibility = true;
            TicketId = ticket.Id;
        }
        /// <summary>
        /// mode carries a DialogResult as an int. Ok hides the dialog and reloads the list under
        /// the refresh overlay, and Error shows a message. Any other value, including null, only
        /// closes the dialog.
        /// </summary>
        private async Task OnNewTicketFormDialogClose(int? mode)
        {
            switch (mode)
            {
                // Sucess
                case (int)DialogResult.Ok:
                    NewTicketDialogVisibility = false;
                    Refreshing = true;
                    await GetTicketsList(null,null);
                    Refreshing = false;
                    break;
                // Error
                case (int)DialogResult.Error:
                    MessageBox.Error("با خطا مواجه شد");
                    break;
            }
            NewTicketDialogVisibility = false;
            StateHasChanged();
        }
        /// <summary>
        /// Start-up, paging and card refreshes all reload through this method. Afterwards it clears
        /// both loading flags and re-renders.
        /// </summary>
        private async Task RefreshGrid()
        {
            Refreshing = true;
            await GetTicketsList(null, null);
            Refreshing = false;
            Fetching = false;
            StateHasChanged();
        }
       public void Dispose()
        {
            foreach (var subscription in Subscriptions)
            {
                subscription.Dispose();
            }
        }
        private async Task OnRefresh()
        {
            await RefreshGrid();
        }
        /// <summary>
        /// Writes the page and size into the query string, and an existing Tab value is carried
        /// over explicitly. GetUriWithQueryParameters leaves other parameters such as q and status
        /// in place. NavigateTo with forceLoad and replace both false adds a history entry without
        /// reloading the app.
        /// </summary>
        private void UpdateQueryParameters(int CurrentPage = 1, int BucketSize = 30)
        {
          
            var uri = _navigation.ToAbsoluteUri(_navigation.Uri);
            var queryParams = new Dictionary<string, object?>
                {
                    { "CurrentPage", CurrentPage.ToString() },
                   { "BucketSize", BucketSize.ToString() }
                };
            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("Tab", out var tabValue))
            {
                queryParams.Add("Tab", tabValue);
            }          
            var url = _navigation.GetUriWithQueryParameters(queryParams);
            _navigation.NavigateTo(url, false, false);
        }
    }
}
