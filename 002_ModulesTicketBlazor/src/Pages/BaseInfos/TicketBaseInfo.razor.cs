/*
 * Pages through base-info records of the ticket-type kind and lets the user add, edit, delete and
 * text-filter them. Page number and page size come from the query string or from FetchPageData,
 * and each setter recomputes SkipCount from the pair. Every reload goes through RefreshGrid, which
 * calls GetBaseInfoListAsync and copies the returned items from LoadModel into Model. Dialog close
 * handlers and deletion reload through RefreshGrid, CallBack appends to the loaded page, and
 * filter narrows Model in memory without calling the service, so LoadModel keeps the full current
 * page.
 */
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Models.BaseInfo;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Modules.Ticket.Blazor.Shared.Components.DataGrid;
using Modules.Ticket.BaseInfos;

namespace Modules.Ticket.Blazor.Pages.BaseInfos
{
    public partial class TicketBaseInfo
    {
        IReadOnlyList<BaseInfoResponse>? Model { get; set; }

        [SupplyParameterFromQuery(Name = "q")]
        public string? Query { get; set; }

        [Parameter]
        public int SkipCount { get; set; } = 0;
        [SupplyParameterFromQuery]
        public int BucketSize
        {
            get => _BucketSize;
            set
            {
                _BucketSize = value;
                // The offset update is queued through InvokeAsync and not awaited, so SkipCount
                // changes after the setter returns, using whatever CurrentPage holds when the work
                // runs.
                InvokeAsync(async () =>
                {
                    // With page 3 and size 30, the offset becomes (3 - 1) * 30 = 60.
                    SkipCount = (this.CurrentPage - 1) * value;
                });
            }
        }
        [SupplyParameterFromQuery]
        public int CurrentPage
        {
            get => _CurrentPage;
            set
            {
                _CurrentPage = value;
                InvokeAsync(async () =>
                {
                    // Page 1 always yields an offset of 0, whatever the bucket size.
                    SkipCount = (value - 1) * BucketSize;
                });
            }
        }

        public bool Refreshing { get; set; }
        public bool Fetching { get; set; }

        /// <summary>
        /// These defaults make the first fetch skip 0 and take 30 records.
        /// </summary>
        private int _CurrentPage = 1;
        private int _BucketSize = 30;


        //Inject Services
        [Inject] private NavigationManager _navigation { get; set; }
        [Inject] private IBaseInfoService _baseInfoService { get; set; }

        private ModalParameters Params { get; set; } = new ModalParameters();

        private BaseInfo NewModel { get; set; } = new BaseInfo();
        private BaseInfoResponse EditModel { get; set; } = new BaseInfoResponse();

        public bool ShowToast { get; set; } = false;
        public string ToastSummery { get; set; }

        [Parameter]
        public BaseInfoListResponse? LoadModel { get; set; } = default!;


        [Parameter]
        public bool NewBaseInfoDialogVisibility { get; set; }

        [Parameter]
        public bool EditBaseInfoDialogVisibility { get; set; }

        [Parameter]
        public string Sorting { get; set; } = "CreationTime DESC";

        /// <summary>
        /// Only Save reloads the grid; Faild shows an error toast; the dialog is hidden in every
        /// case, including a null mode.
        /// </summary>
        protected async Task NewDialogClose(int? mode)
        {

            switch (mode)
            {
                case (int)BaseInfoDialogResponseEnum.Save:
                    NewBaseInfoDialogVisibility = false;
                    Refreshing = true;
                    await RefreshGrid();
                    Refreshing = false;
                    break;
                case (int)BaseInfoDialogResponseEnum.Faild:
                    ToastService.Show("با خطا مواجه شد");
                    break;
                default:
                    break;
            }


            NewBaseInfoDialogVisibility = false;
            StateHasChanged();
        }

        /// <summary>
        /// The grid is reloaded after every close, even on failure or an unknown mode.
        /// </summary>
        protected async Task EditDialogClose(int? mode)
        {

            switch (mode)
            {
                case (int)BaseInfoDialogResponseEnum.Save:
                    EditBaseInfoDialogVisibility = false;
                    break;
                case (int)BaseInfoDialogResponseEnum.Faild:
                    ToastService.Show("با خطا مواجه شد");
                    break;
                default:
                    break;
            }
            EditBaseInfoDialogVisibility = false;
            await RefreshGrid();
        }

        protected override async Task OnInitializedAsync()
        {
            await GetBaseInfoListAsync();
        }

        private async Task GetBaseInfoListAsync()
        {
            // The filter limits results to the ticket-type enum, and results are sorted newest
            // first.
            var request = new GetBaseInfoPaginatedRequest
            {
                SkipCount = SkipCount,
                MaxResultCount = BucketSize,
                Filter = new BaseInfoFilter { EnumId = (int)BaseInfoStatuses.TicketType },
                Sorting = "CreationTime DESC"
            };
            // The service is passed the page size and page number alongside the request.
            this.LoadModel = await _baseInfoService.GetPaginatedAsync(request, BucketSize, CurrentPage);
            Model = LoadModel.Items.ToList();
            StateHasChanged();
        }
        /// <summary>
        /// A null item is ignored; otherwise it is appended to the loaded page without a reload, so
        /// it appears last regardless of sort order.
        /// </summary>
        public async void CallBack(BaseInfoResponse item)
        {
            if (item != null)
            {
                LoadModel.Items.Add(item);
                Model = LoadModel.Items.ToList();
                StateHasChanged();
            }
        }
        private async Task FetchPageData(int pageSize, int currentPage)
        {
            // Page is set before size, and each setter queues its own SkipCount recomputation.
            this.CurrentPage = currentPage;
            this.BucketSize = pageSize;
            Fetching = true;
            await RefreshGrid();
            Fetching = false;
            StateHasChanged();
        }
        private void OpenModal()
        {
            this.NewBaseInfoDialogVisibility = true;
        }
        private void EditDialog(BaseInfoResponse item)
        {
            this.EditModel = item;
            this.EditBaseInfoDialogVisibility = true;
        }
        public void NewDialog()
        {
            this.NewBaseInfoDialogVisibility = true;
        }

        private string GetBaseInfoDescription(BaseInfoResponse item)
        {

            var entry = typeof(BaseInfoStatuses).GetEnumsAsList().
                FirstOrDefault(c => c.Id == item.EnumId);

            return entry.Description;
        }

        /// <summary>
        /// Refreshing is true only while the list is being loaded.
        /// </summary>
        private async Task RefreshGrid()
        {
            Refreshing = true;
            await GetBaseInfoListAsync();
            Refreshing = false;
            StateHasChanged();

        }
        private async Task DeleteAsync(BaseInfoResponse item)
        {
            try
            {
                var response = await _baseInfoService.DeleteAsync(
                     new DeleteBaseInfoRequest(item.Id));

                // The grid is reloaded and success reported only when the service returns a
                // non-null response; any exception shows the failure toast.
                if (response != null)
                {
                    await RefreshGrid();
                    ToastService.Show("با موفقیت حذف شد.");
                }

            }
            catch (Exception e)
            {
                ToastService.Show("امکان حذف اطلاعات پایه مورد نظر وجود ندارد");
            }

        }

        public void filter(string text)
        {
            Console.WriteLine(text);
            // Empty text restores the whole loaded page.
            if (text.IsNullOrEmpty())
                Model = LoadModel.Items.ToList();
            else
            {
                // A record matches when its title or its enum description contains the text, with
                // a case-sensitive match; for example "ab" matches the title "Cab" but not "AB".
                Model = LoadModel?.Items?.Where(c =>
                 c.Title.Contains(text) || GetBaseInfoDescription(c.EnumId).Contains(text))
                     .ToList();
            }
            StateHasChanged();
        }

        /// <summary>
        /// Resolves an enum id to its description by scanning the enum entries for a matching Id,
        /// for use by filter.
        /// </summary>
        private string GetBaseInfoDescription(int EnumId)
        {
            return typeof(BaseInfoStatuses).GetEnumsAsList().
                FirstOrDefault(c => c.Id == EnumId).Description;
        }
    }
}
