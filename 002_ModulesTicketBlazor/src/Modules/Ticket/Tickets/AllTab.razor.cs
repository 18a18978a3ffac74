/*
 * Shows a paginated ticket list, first restoring the page number and page size from StateContainer
 * or, if it lacks either key, from the URL query string. Loading runs through RefreshGrid into
 * GetTicketsList, which fills the shared request from the paging fields and replaces TicketList
 * with the service result. When the user changes the pager, PaginatedChanged stores the page and
 * size in StateContainer, reloads the list, then writes them into the URL. The CurrentPage and
 * BucketSize setters both recompute SkipCount. Role flags follow the cascading role title, and
 * every subscription added to Subscriptions is disposed with the component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Primitives;
using Modules.Ticket.Blazor.Models;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Utilities;
using System.Linq;
using Microsoft.AspNetCore.WebUtilities;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using Melvelin.Ticketing.Core.Domain.Shared;
namespace Modules.Ticket.Tickets
{
    public partial class AllTab : IDisposable
    {
        #region Properties
        [Inject]
        private NavigationManager _navigation { get; set; }
        [Inject] ITicketService _ticketService { get; set; }
        [Inject] private StateService StateService { get; set; }
        public List<IDisposable> Subscriptions { get; set; } = new List<IDisposable>();
        public GetTicketPaginatedReponse TicketList { get; set; } = new GetTicketPaginatedReponse();
        /// <summary>
        /// This one request object is reused for every fetch; GetTicketsList overwrites
        /// MaxResultCount, SkipCount and Sorting each time, and any other field keeps its earlier
        /// value.
        /// </summary>
        public GetTicketPaginatedRequest request { get; set; } = new GetTicketPaginatedRequest() { };
        [Parameter] public string Sorting { get; set; } = "CreationTime DESC";
        [SupplyParameterFromQuery(Name = "q")] public string Query { get; set; }
        [SupplyParameterFromQuery(Name = "status")] public string TicketStatusId { get; set; }
        [SupplyParameterFromQuery]
        public string Tab { get; set; } = "All";
        /// <summary>
        /// Zero-based row offset derived from page and size: page 3 with size 30 gives (3 - 1) * 30
        /// = 60.
        /// </summary>
        [Parameter] public int SkipCount { get; set; } = 0;
        private int _CurrentPage = 1;
        private int _BucketSize = 30;
        [SupplyParameterFromQuery]
        public int BucketSize
        {
            get => _BucketSize;
            set
            {
                _BucketSize = value;
                // The new offset is queued through InvokeAsync using the current page, so page 2
                // with a new size of 50 gives SkipCount 50.
                InvokeAsync(async () => SkipCount = (CurrentPage - 1) * value);
            }
        }
        
        [CascadingParameter]
        public  string RoleTitle
        {
            get { return roleTitle; }
            set
            {
                // Null or unchanged titles are ignored. The three flags are exclusive, and a title
                // matching none of them sets all three to false.
                if(value is not null && roleTitle != value)
                {
                    roleTitle = value;
                    IsCustomer = (roleTitle == "مشتری");
                    IsSupportManager = (roleTitle == "مدیر پشتیبانی");
                    IsSupport = (roleTitle == "پشتیبان");
                }
            }
        }
        [SupplyParameterFromQuery]
        public int CurrentPage
        {
            get => _CurrentPage;
            set
            {
                // The queued lambda reads BucketSize when it runs, so it uses whatever size is set
                // by then.
                _CurrentPage = value; InvokeAsync(async () => SkipCount = (value - 1) * BucketSize);
            }
        }
        private string roleTitle;

        public Guid TicketId { get; set; }
        public bool ShowToast { get; set; }
        public bool Refreshing { get; set; } = false;
        public bool AttachmentDialogVisibility { get; set; } = false;
        public bool Fetching { get; set; } = false;
        public string ToastSummery { get; set; }
        [Parameter] public bool IsCustomer { get; set; } = false;
        [Parameter] public bool IsSupportManager { get; set; } = false;
        [Parameter] public bool IsSupport { get; set; } = true;
        public bool NewTicketDialogVisibility { get; set; }
        #endregion
        
        #region on init
        protected override async Task OnInitializedAsync()
        {

            #region initial query parmas check 

            var uri = _navigation.ToAbsoluteUri(_navigation.Uri);

            // Both keys are needed, and PaginatedChanged is what stores them. When both are
            // present they take precedence over the URL values.
            if (StateContainer.Has("TicketCurrentPage") && StateContainer.Has("TicketBucketSize"))
            {
                this.CurrentPage = StateContainer.Get<int>("TicketCurrentPage");

                this.BucketSize = StateContainer.Get<int>("TicketBucketSize");
            }
            else
            {
                // These are the keys UpdateQueryParameters writes. Their values must be integers,
                // because int.Parse throws on anything else.
                if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("CurrentPage", out var CurrentPageValue))
                {

                    this.CurrentPage = int.Parse(CurrentPageValue);

                }
                if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("BucketSize", out var BucketSizesValue))
                {

                    this.BucketSize = int.Parse(BucketSizesValue);
                }
            }


            // Tab is read from the URL whichever source supplied the paging values.
            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("Tab", out var TabValue))
            {

                this.Tab = TabValue;

            }

            #endregion
            
            #region initial subscriptions 
            // Subscriptions and TicketList are public and settable, so they are checked for null
            // again before use.
            if (this.Subscriptions == null)
                this.Subscriptions = new List<IDisposable>();
            #endregion
            
            #region initial grid value if null 
            if (TicketList == null)
            {
                TicketList = new();
            }
                #endregion
            
            #region Get list of tickets
            // RefreshGrid already re-renders, so the StateHasChanged call after it triggers a
            // second render.
            await RefreshGrid();
            StateHasChanged();
            #endregion
        }
        #endregion
        
        #region Fetch dasta from apis
        private void CheckIfUserIsCustomerOrNot()
        {
            // Applies the same three role flags as the RoleTitle setter, then re-renders. The
            // handle is kept in Subscriptions so Dispose can end it.
            var subscription = StateService.RoleChange().Subscribe(title =>
            {
                IsCustomer = (title == "مشتری");
                IsSupportManager = (title == "مدیر پشتیبانی");
                IsSupport = (title == "پشتیبان");
                StateHasChanged();
            });
            Subscriptions.Add(subscription);
        }
        public async Task GetTicketsList(int? bucketSize, int? skipCount)
        {
            try
            {
                Fetching = true;
                // A null argument falls back to the component's fields. Every caller here passes
                // default, so with BucketSize 30 and SkipCount 60 the request asks for rows 61 to
                // 90.
                request.MaxResultCount = bucketSize ?? BucketSize;
                request.SkipCount = skipCount ?? SkipCount;
                request.Sorting = Sorting;
                // The response replaces TicketList as a whole; a call the server refuses gives null
                // and keeps the previous list, as does a failure, where the catch logs, shows an
                // error and clears Fetching.
                TicketList = await _ticketService.GetPaginatedAsync(request) ?? TicketList;
                Fetching = false;
                StateHasChanged();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                MessageBox.Error("هنگام دریافت تیکت ها خطایی رخ داده است");
                Fetching = false;
                StateHasChanged();
            }
        }
        #endregion
        
        #region ui change handler
        /// <summary>
        /// The page and size go into StateContainer before the reload so a later OnInitializedAsync
        /// can restore them. The URL is updated only after the data has loaded.
        /// </summary>
        private async Task PaginatedChanged(int pageSize, int currentPage)
        {
            CurrentPage = currentPage;
            BucketSize = pageSize;
            StateContainer.Set("TicketCurrentPage", CurrentPage);
            StateContainer.Set("TicketBucketSize", BucketSize);
            await RefreshGrid();
            UpdateQueryParameters(currentPage, pageSize);
        }
        private  void OpenNewTicketModal()
        {
            NewTicketDialogVisibility = true;
        }
        /// <summary>
        /// TicketId tells the attachments dialog which ticket to show.
        /// </summary>
        private async Task GetAllAttachments(TicketResponse ticket)
        {
            AttachmentDialogVisibility = true;
            TicketId = ticket.Id;
        }

        #endregion
        
        #region On Action Complete
        /// <summary>
        /// An Ok result reloads the list with Refreshing set around the fetch, and an Error result
        /// shows a toast. Any other value, including null, only closes the dialog, which the line
        /// after the switch does in every case.
        /// </summary>
        private async Task OnNewTicketFormDialogClose(int? mode)
        {
            switch (mode)
            {
                case (int)DialogResult.Ok:
                    NewTicketDialogVisibility = false;
                    Refreshing = true;
                    await GetTicketsList(default, default);
                    Refreshing = false;
                    break;
                   
                case (int)DialogResult.Error:
                    ToastService.Show("با خطا مواجه شد");
                    break;
                   default:
                    break;
            }
            NewTicketDialogVisibility = false;
            StateHasChanged();
        }
        private async Task OnShowAllAttachmentsFormDialogClose()
        {
            try
            {
                AttachmentDialogVisibility = false;
                StateHasChanged();
            }
            catch (Exception ex)
            {
                
            }

        }
        #endregion
        #region Helpers
        private async Task RefreshGrid()
        {
                // Refreshing drives the loading overlay together with Fetching, which
                // GetTicketsList clears on success and on failure.
                Refreshing = true;
                await GetTicketsList(default, default);
                Refreshing = false;
            Fetching = false;
            StateHasChanged();
        }

        /// <summary>
        /// Disposes each subscription but does not clear the list.
        /// </summary>
        public void Dispose()
        {
            foreach (var subscription in Subscriptions)
            {
                subscription.Dispose();
            }
        }
        private async Task OnRefresh()
        {
            RefreshGrid();
        }
        /// <summary>
        /// Page and size are written as strings. Tab is added, as "1", only when the current URL
        /// already has a Tab key.
        /// </summary>
        private void UpdateQueryParameters(int CurrentPage = 1, int BucketSize = 10)
        {

            var uri = _navigation.ToAbsoluteUri(_navigation.Uri);

            var queryParams = new Dictionary<string, object>
            {
                ["CurrentPage"] = CurrentPage.ToString(),
                ["BucketSize"] = BucketSize.ToString()
            };

            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("Tab", out var TabValue))
            {

                queryParams["Tab"] = "1";

            }

            // GetUriWithQueryParameters keeps the URL's other query parameters and overwrites only
            // these keys. With replace false, each page change adds a browser history entry.
            var newUri = _navigation.GetUriWithQueryParameters(queryParams);
            _navigation.NavigateTo(newUri, forceLoad: false, replace: false);

        }
        #endregion
    }
}
