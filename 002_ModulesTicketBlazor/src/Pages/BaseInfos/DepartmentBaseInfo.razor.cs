/*
 * Shows one page of base-info records limited to the Department kind and lets the user add, edit,
 * delete and text-filter them. Each fetch stores the service result in LoadModel and copies its
 * items into Model, which is what the grid displays. The paging properties CurrentPage and
 * BucketSize derive SkipCount, which the next fetch uses as its offset. Closing a dialog, paging
 * or deleting leads back to RefreshGrid, which refetches the page. The text filter only narrows
 * the items already loaded and never calls the service.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.Extensions.Logging;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Models.BaseInfo;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Modules.Ticket.BaseInfos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;

namespace Modules.Ticket.Blazor.Pages.BaseInfos;

public partial class DepartmentBaseInfo
{
    /// <summary>
    /// Holds the rows being displayed, either all loaded items or a filtered subset of them.
    /// </summary>
    IReadOnlyList<BaseInfoResponse> Model { get; set; }
    private Modules.Ticket.Blazor.Shared.Components.DataGrid.DataGrid<BaseInfoResponse> _DataGrid;
    [SupplyParameterFromQuery(Name = "q")]
    public string Query { get; set; }
    [Parameter]
    public int SkipCount { get; set; }
    private int _CurrentPage = 1;
    private int _BucketSize = 30;
    /// <summary>
    /// When the page size is set, SkipCount is recomputed from the current page through
    /// InvokeAsync. For example, page 3 with size 30 gives (3 - 1) * 30 = 60.
    /// </summary>
    [SupplyParameterFromQuery]
    public int BucketSize { 
        get { return _BucketSize; }
        set
        {
            _BucketSize = value;
            InvokeAsync(async () =>
            {
                SkipCount = (CurrentPage - 1) * value;
            });
        } 
    }
    /// <summary>
    /// When the page is set, SkipCount is recomputed against the current BucketSize, so page 1
    /// always gives an offset of 0.
    /// </summary>
    [SupplyParameterFromQuery]
    public int CurrentPage { 
        get { return _CurrentPage; } 
        set
        {
            _CurrentPage = value;
            InvokeAsync(async () =>
            {
                SkipCount = (value - 1) * BucketSize;
            });

        } 
    }
    public bool Refreshing { get; set; } = false;
    public bool Fetching { get; set; } = false;
    public bool ShowToast { get; set; } = false;
    public string ToastSummery { get; set; }
    /// <summary>
    /// Holds the last page returned by the service. Filtering and CallBack start from its Items.
    /// </summary>
    [Parameter] public BaseInfoListResponse LoadModel { get; set; }
    private ModalParameters Params { get; set; } = new ModalParameters();
    private BaseInfo NewModel { get; set; } = new BaseInfo();
    private BaseInfoResponse EditModel { get; set; } = new BaseInfoResponse();
    [Parameter] public string Sorting { get; set; } = "CreationTime DESC";
    [Parameter] public bool NewBaseInfoDialogVisibility { get; set; } = false;
    [Parameter] public bool EditBaseInfoDialogVisibility { get; set; } = false;
    #region Events
    /// <summary>
    /// The dialog is hidden whatever the mode. Only Save triggers a refetch, and Faild shows a
    /// toast instead.
    /// </summary>
    protected async Task NewDialogClose(BaseInfoDialogResponseEnum? mode)
    {
        if (mode == BaseInfoDialogResponseEnum.Save)
        {
            NewBaseInfoDialogVisibility = false;
            Refreshing = true;
            await RefreshGrid();
            Refreshing = false;
        }
        else if (mode == BaseInfoDialogResponseEnum.Faild)
        {
            ToastService.Show("با خطا مواجه شد");
        }
        NewBaseInfoDialogVisibility = false;
        StateHasChanged();
    }
    /// <summary>
    /// Unlike NewDialogClose, this refetches the grid for every mode, including a cancelled dialog.
    /// </summary>
    protected async Task EditDialogClose(BaseInfoDialogResponseEnum? mode)
    {
        if (mode == BaseInfoDialogResponseEnum.Save)
        {
            EditBaseInfoDialogVisibility = false;
        }
        else if (mode == BaseInfoDialogResponseEnum.Faild)
        {
            ToastService.Show("با خطا مواجه شد");
        }
        EditBaseInfoDialogVisibility = false;
        await RefreshGrid();
    }
    protected override async Task OnInitializedAsync()
    {
       await GetBaseInfoListAsync();
    }
    /// <summary>
    /// The sorting and the Department filter are fixed here. Paging comes from the current
    /// SkipCount and BucketSize, which are also passed to the service alongside CurrentPage.
    /// </summary>
    private async Task GetBaseInfoListAsync()
    {
        var request = new GetBaseInfoPaginatedRequest()
        {
            SkipCount = SkipCount,
            MaxResultCount = BucketSize,
            Filter = new BaseInfoFilter()
            {
                EnumId = (int)BaseInfoStatuses.Department,
            },
            Sorting = "CreationTime DESC",
        };
        LoadModel = await _baseInfoService.GetPaginatedAsync(request, BucketSize, CurrentPage);
        Model = LoadModel.Items.ToList();
        StateHasChanged();

    }
    /// <summary>
    /// Appends the returned item to the loaded page locally, without a refetch. A null item leaves
    /// the list unchanged.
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
    /// <summary>
    /// The page is set before the size. Each setter recomputes SkipCount, and the fetch then uses
    /// the resulting offset.
    /// </summary>
    private async Task FetchPageData(int pageSize , int currentPage)
    {
        CurrentPage = currentPage;
        BucketSize = pageSize;
        Fetching = true;
        await RefreshGrid();
        Fetching = false;
        StateHasChanged();
    }
    private void OpenModal()
    {
        NewBaseInfoDialogVisibility = true;
    }
    private void EditDialog(BaseInfoResponse item)
    {
        EditModel = item;
        EditBaseInfoDialogVisibility = true;
    }
    public void NewDialog()
    {
        NewBaseInfoDialogVisibility = true;
    }
    /// <summary>
    /// Finds the BaseInfoStatuses entry whose Id equals the record's EnumId and returns its
    /// Description.
    /// </summary>
    private string GetBaseInfoDescription(BaseInfoResponse item)
    {
        return (typeof(BaseInfoStatuses).GetEnumsAsList().FirstOrDefault(c => c.Id == item.EnumId)).Description;
    }
    private async Task RefreshGrid()
    {
        Refreshing = true;
        await GetBaseInfoListAsync();
        Refreshing = false;
        StateHasChanged();
    }
    /// <summary>
    /// A non-null response refreshes the grid before the toast is shown. Any exception from the
    /// service is caught and reported with a toast instead.
    /// </summary>
    private async void DeleteAsync(BaseInfoResponse item)
    {
        try
        {
            var response = await _baseInfoService.DeleteAsync(new DeleteBaseInfoRequest(item.Id));
            if (response is not null)
            {
                await RefreshGrid();
                ToastService.Show("با موفقیت حذف شد.");
            }
        }
        catch (Exception ex)
        {
            ToastService.Show("امکان حذف اطلاعات پایه مورد نظر وجود ندارد");
        }
    }
    /// <summary>
    /// Matching is done with string.Contains on the title or on the kind's description, so it is
    /// case-sensitive. It covers only the rows of the page already loaded.
    /// </summary>
    public void filter(string text)
    {
        Console.WriteLine(text);
        // An empty or null text restores the full list of loaded items.
        if (text.IsNullOrEmpty())
        {
            Model = LoadModel.Items.ToList();
        }
        else
        {
            Model = LoadModel?.Items?.Where(c => c.Title.Contains(text) || GetBaseInfoDescription(c.EnumId).Contains(text)).ToList();
        }
        StateHasChanged();
    }
    private string GetBaseInfoDescription(int EnumId)
    {
        return (typeof(BaseInfoStatuses).GetEnumsAsList().FirstOrDefault(c => c.Id == EnumId)).Description;
    }
    #endregion

}
