/*
 * Shows a page of base-info records whose EnumId is the system-type value, with create, edit,
 * delete, refresh, paging and an in-page text filter. Every load goes through
 * GetBaseInfoListAsync: it builds a paginated request from SkipCount and BucketSize, keeps the
 * service response in LoadModel, and copies its items into Model, which the grid displays. Dialog
 * close handlers, the toolbar refresh, the paginator and deletes all end in RefreshGrid or
 * GetBaseInfoListAsync, so the grid is rebuilt from the server after each change. The column
 * filter only narrows Model in memory and never calls the service.
 */
using System.Collections;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Models.BaseInfo;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Modules.Ticket.Blazor.Shared.Components;
using Modules.Ticket.Blazor.Shared.Components.DataGrid;
using Modules.Ticket.BaseInfos;
using Newtonsoft.Json;
using Volo.Abp.Collections;

namespace Modules.Ticket.Blazor.Pages.BaseInfos;

/// <summary>
/// The render tree is built by hand, so each sequence number below is a fixed literal; Blazor diffs
/// by these numbers, so keep them unique and in order when adding or moving frames.
/// </summary>
public class SystemBaseInfo : ComponentBase
{
    #region Injects

    [Inject] private NavigationManager                _navigation      { get; set; }
    [Inject] private IBaseInfoService                 _baseInfoService { get; set; }

    #endregion

    #region Parameters

    /// <summary>
    /// The rows the grid shows. It is always a fresh list copied from LoadModel.Items, so filter
    /// can narrow it and later restore the full page from LoadModel.
    /// </summary>
    private IReadOnlyList<BaseInfoResponse> Model   { get; set; }

    private ModalParameters    Params      { get; set; } = new();
    private BaseInfo           NewModel    { get; set; } = new();
    private BaseInfoResponse   EditModel   { get; set; } = new();

    [SupplyParameterFromQuery(Name = "q")]
    public          string? Query    { get; set; }

    [Parameter]
    public string? Sorting { get; set; } = "CreationTime DESC";

    [Parameter]
    public int SkipCount { get; set; } = 0;

    /// <summary>
    /// Backing fields for the paging properties; before any query value arrives the first request
    /// asks for page 1 with 30 rows.
    /// </summary>
    private int _CurrentPage = 1;
    private int _BucketSize  = 30;
    /// <summary>
    /// Set from the query string or by FetchPageData. The setter queues a recalculation of
    /// SkipCount on the renderer dispatcher using the current page, for example page 3 with 30 rows
    /// gives (3 - 1) * 30 = 60.
    /// </summary>
    [SupplyParameterFromQuery]
    public int BucketSize
    {
        get => _BucketSize;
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
    /// Mirrors BucketSize: setting the page queues SkipCount = (page - 1) * BucketSize, so page 1
    /// always maps to an offset of 0 whatever the page size.
    /// </summary>
    [SupplyParameterFromQuery]
    public int CurrentPage
    {
        get => _CurrentPage;
        set
        {
            _CurrentPage = value;
            InvokeAsync(async () =>
            {
                SkipCount = (value - 1) * BucketSize;
            });
        }
    }

    /// <summary>
    /// Refreshing and Fetching together drive the Loading overlay, which stays visible while either
    /// one is true.
    /// </summary>
    public bool Refreshing  { get; set; }
    public bool Fetching    { get; set; }

    public bool   ShowToast     { get; set; }
    public string ToastSummery  { get; set; }

    /// <summary>
    /// Response of the last load; its TotalCount feeds both the grid and the paginator, and its
    /// Items are the source that filter and CallBack work from.
    /// </summary>
    [Parameter]
    public BaseInfoListResponse? LoadModel { get; set; }

    [Parameter]
    public bool NewBaseInfoDialogVisibility { get; set; }

    [Parameter]
    public bool EditBaseInfoDialogVisibility { get; set; }

    #endregion

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<style>\r\n    .paginator {\r\n        position: absolute;\r\n        bottom: 0;\r\n        width: 100%;\r\n        text-align: center;\r\n        padding: 10px;\r\n    }\r\n</style>\r\n");

        builder.OpenElement(1, "section");
        builder.AddAttribute(2, "style", "height:83vh");
        builder.AddAttribute(3, "class", "relative");

        builder.OpenComponent<ActionToolbar>(4);
        builder.AddComponentParameter(5, "Title", "نوع سیستم");
        builder.AddComponentParameter(6, "Refreshing", Refreshing);
        // The toolbar's refresh and create buttons call RefreshGrid and OpenModal; the filter
        // button is hidden.
        builder.AddComponentParameter(7, "OnRefresh", EventCallback.Factory.Create(this, RefreshGrid));
        builder.AddComponentParameter(8, "OnCreate", EventCallback.Factory.Create(this, OpenModal));
        builder.AddComponentParameter(9, "CreateTitle", "نوع سیستم جدید");
        builder.AddComponentParameter(10, "ShowFilter", false);
        builder.CloseComponent();

        builder.AddMarkupContent(11, "\r\n\r\n    ");

        builder.OpenComponent<DataGrid<BaseInfoResponse>>(12);
        builder.AddComponentParameter(13, "DataSource", Model);
        builder.AddComponentParameter(14, "En", false);
        // The grid's own paging is off and page handling is manual; the separate DataPaginator
        // below drives page changes through FetchPageData.
        builder.AddComponentParameter(15, "EnablePagination", false);
        // Before the first load LoadModel is null, so the null-conditional gives null and
        // Convert.ToInt32 turns it into 0 records.
        builder.AddComponentParameter(16, "TotalRecords", (long)Convert.ToInt32(LoadModel?.TotalCount));
        builder.AddComponentParameter(17, "EnableRowSelection", false);
        builder.AddComponentParameter(18, "IsGridDataLoaded", true);
        builder.AddComponentParameter(19, "RowNumberTitle", "ردیف");
        builder.AddComponentParameter(20, "ShowRowNumber", true);
        builder.AddComponentParameter(21, "CurrentPage", CurrentPage);
        builder.AddComponentParameter(22, "ManualPageHandling", true);
        builder.AddAttribute(23, "GridColumns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<DataGridColumn>(24);
            columns.AddComponentParameter(25, "CustomStyle", "");
            columns.AddComponentParameter(26, "AllowFiltering", true);
            // Both searchable columns share the same filter callback, so a search typed in either
            // column matches against title and category alike.
            columns.AddComponentParameter(27, "OnColumnSearched", EventCallback.Factory.Create<string>(this, filter));
            columns.AddComponentParameter(28, "Title", "عنوان");
            columns.CloseComponent();

            columns.AddMarkupContent(29, "\r\n            ");

            columns.OpenComponent<DataGridColumn>(30);
            columns.AddComponentParameter(31, "CustomStyle", "");
            columns.AddComponentParameter(32, "AllowFiltering", true);
            columns.AddComponentParameter(33, "OnColumnSearched", EventCallback.Factory.Create<string>(this, filter));
            columns.AddComponentParameter(34, "Title", "دسته");
            columns.CloseComponent();

            columns.AddMarkupContent(35, "\r\n            ");

            columns.OpenComponent<DataGridColumn>(36);
            columns.AddAttribute(37, "Template", (RenderFragment)(template =>
            {
                template.AddMarkupContent(38, "<span>عملیات</span>\r\n                    <div class=\"search-box\"></div>");
            }));
            columns.CloseComponent();
        }));
        // Each row renders its title, its category text from GetBaseInfoDescription, and a
        // dropdown whose two entries pass this row's item to EditDialog or DeleteAsync.
        builder.AddAttribute(39, "RowTemplate", (RenderFragment<BaseInfoResponse>)(item => row =>
        {
            row.OpenElement(40, "td");
            row.AddContent(41, item.Title);
            row.CloseElement();

            row.AddMarkupContent(42, "\r\n            ");

            row.OpenElement(43, "td");
            row.AddContent(44, GetBaseInfoDescription(item));
            row.CloseElement();

            row.AddMarkupContent(45, "\r\n            ");

            row.OpenElement(46, "td");
            row.AddAttribute(47, "style", "width:5%");
            row.AddMarkupContent(48, "<a class=\"tool-btn dropdown toggle\" type=\"button\" data-bs-toggle=\"dropdown\"><img src=\"./assets/images/dots.svg\"></a>\r\n                ");

            row.OpenElement(49, "ul");
            row.AddAttribute(50, "class", "dropdown-menu shadow-1 border-round");

            row.OpenElement(51, "li");
            row.OpenElement(52, "a");
            row.AddAttribute(53, "role", "button");
            row.AddAttribute(54, "class", "cursor-pointer dropdown-item grid-action-menu-item align-items-center flex");
            row.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => EditDialog(item)));
            row.AddMarkupContent(56, "<img style=\"padding-left: 4px;\" src=\"assets/images/edit.svg\">\r\n                            ");
            row.AddMarkupContent(57, "<span>ویرایش</span>");
            row.CloseElement();
            row.CloseElement();

            row.AddMarkupContent(58, "\r\n                    <hr>\r\n                    ");

            row.OpenElement(59, "li");
            row.OpenElement(60, "a");
            row.AddAttribute(61, "class", "cursor-pointer dropdown-item grid-action-menu-item align-items-center flex");
            row.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => DeleteAsync(item)));
            row.AddMarkupContent(63, "<img style=\"padding-left: 4px;\" src=\"assets/images/delete-icon-red.svg\">\r\n                            ");
            row.AddMarkupContent(64, "<span class=\"text-red-600\">حذف</span>");
            row.CloseElement();
            row.CloseElement();

            row.CloseElement();
            row.CloseElement();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(65, "\r\n\r\n\r\n    ");

        builder.OpenElement(66, "section");
        builder.AddAttribute(67, "class", "p-3 w-full flex align-items-center bottom-0 paginator");
        builder.OpenComponent<DataPaginator>(68);
        builder.AddComponentParameter(69, "NumberOfRecords", (long)Convert.ToInt32(LoadModel?.TotalCount));
        builder.AddComponentParameter(70, "CurrentPage", CurrentPage);
        // The paginator reports (page size, page) as a tuple; Item1 is the size and Item2 the
        // page, matching FetchPageData's parameter order.
        builder.AddComponentParameter(71, "OnPageSizeChanged", EventCallback.Factory.Create<(int, int)>(this, args => FetchPageData(args.Item1, args.Item2)));
        builder.AddComponentParameter(72, "En", false);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.AddMarkupContent(73, "\r\n\r\n");

        builder.OpenComponent<Loading>(74);
        builder.AddComponentParameter(75, "IsLoading", Fetching || Refreshing);
        builder.CloseComponent();

        builder.AddMarkupContent(76, "\r\n\r\n");

        // The create dialog's visibility is two-way bound, so closing it from its own chrome
        // updates NewBaseInfoDialogVisibility without any handler here.
        builder.OpenComponent<DynamicDialog>(77);
        builder.AddComponentParameter(78, "Header", "نوع سیستم");
        builder.AddComponentParameter(79, "Style", "max-width: 40rem;");
        builder.AddComponentParameter(80, "BodytStyleClass", "p-3");
        builder.AddComponentParameter(81, "Maximizable", false);
        builder.AddComponentParameter(82, "Visibility", NewBaseInfoDialogVisibility);
        builder.AddComponentParameter(83, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => NewBaseInfoDialogVisibility = value));
        builder.AddAttribute(84, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<NewBaseInfo>(85);
            content.AddComponentParameter(86, "OnClosing", EventCallback.Factory.Create<int?>(this, NewDialogClose));
            // The form is fixed to the system-type EnumId, the same value GetBaseInfoListAsync
            // filters on, so new records land in this list.
            content.AddComponentParameter(87, "EnumId", (int)BaseInfoStatuses.SystemType);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(88, "\r\n");

        builder.OpenComponent<DynamicDialog>(89);
        builder.AddComponentParameter(90, "Header", "ویرایش نوع سیستم");
        builder.AddComponentParameter(91, "Style", "max-width: 40rem;");
        builder.AddComponentParameter(92, "BodytStyleClass", "p-3");
        builder.AddComponentParameter(93, "Maximizable", false);
        builder.AddComponentParameter(94, "Visibility", EditBaseInfoDialogVisibility);
        builder.AddComponentParameter(95, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => EditBaseInfoDialogVisibility = value));
        builder.AddAttribute(96, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<EditBaseInfo>(97);
            // The edit form receives the row object chosen in EditDialog through EditModel.
            content.AddComponentParameter(98, "Model", EditModel);
            content.AddComponentParameter(99, "OnClosing", EventCallback.Factory.Create<int?>(this, EditDialogClose));
            content.AddComponentParameter(100, "EnumId", (int)BaseInfoStatuses.SystemType);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(101, "\r\n\r\n");

        builder.OpenComponent<FadingToast>(102);
        builder.AddComponentParameter(103, "Summery", ToastSummery);
        builder.AddComponentParameter(104, "Visibility", ShowToast);
        builder.AddComponentParameter(105, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => ShowToast = value));
        builder.CloseComponent();
    }

    /// <summary>
    /// Handles the create form's result code. Submit hides the dialog and reloads the grid; Cancel
    /// shows a message; any other value, null included, only hides the dialog.
    /// </summary>
    protected async Task NewDialogClose(int? mode)
    {
        switch (mode)
        {
            case (int)DialogMode.Submit:
                NewBaseInfoDialogVisibility = false;
                Refreshing = true;
                await RefreshGrid();
                Refreshing = false;
                break;
            case (int)DialogMode.Cancel:
                ToastService.Show("با خطا مواجه شد");
                break;
        }

        // Runs for every mode, so the dialog is hidden even when the switch matched no case.
        NewBaseInfoDialogVisibility = false;
        StateHasChanged();
    }
    
    /// <summary>
    /// Unlike NewDialogClose, this reloads the list for every mode, so any edits already saved are
    /// shown however the dialog was closed.
    /// </summary>
    protected async Task EditDialogClose(int? mode)
    {
        switch (mode)
        {
            case (int)DialogMode.Submit:
                EditBaseInfoDialogVisibility = false;
                break;
            case (int)DialogMode.Cancel:
                ToastService.Show("با خطا مواجه شد");
                break;
        }

        EditBaseInfoDialogVisibility = false;
        await GetBaseInfoListAsync();
    }


    protected override async Task OnInitializedAsync()
    {
        await GetBaseInfoListAsync();
    }

    /// <summary>
    /// The request asks the service for BucketSize rows starting at SkipCount, filtered to
    /// system-type records and sorted newest first; the same size and page are also passed to the
    /// service as separate arguments.
    /// </summary>
    private async Task GetBaseInfoListAsync()
    {
        var request = new GetBaseInfoPaginatedRequest()
        {
            SkipCount = SkipCount,
            MaxResultCount = BucketSize,
            Filter = 
                new BaseInfoFilter()
                {
                    EnumId = (int)BaseInfoStatuses.SystemType
                },
            Sorting = "CreationTime DESC"
        };
        LoadModel = await _baseInfoService.GetPaginatedAsync(request, BucketSize, CurrentPage);
        // ToList takes a separate copy so later filtering replaces Model without touching
        // LoadModel.Items.
        Model = LoadModel.Items.ToList();
        StateHasChanged();
    }

    /// <summary>
    /// Adds a returned item to the loaded page without a server round trip and rebuilds Model from
    /// it; a null item is ignored.
    /// </summary>
    public void CallBack(BaseInfoResponse item)
    {
        if (item != null)
        {
            LoadModel.Items.Add(item);
            Model = LoadModel.Items.ToList();
            StateHasChanged();
        }
    }


    /// <summary>
    /// Called by the paginator. CurrentPage is set before BucketSize, so the recalculation queued
    /// by the BucketSize setter reads the new page, for example size 10 and page 4 give SkipCount
    /// (4 - 1) * 10 = 30.
    /// </summary>
    private async Task FetchPageData(int pageSize, int currentPage)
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
    
    /// <summary>
    /// Stores the chosen row before opening the dialog so the EditBaseInfo form opens with that
    /// record.
    /// </summary>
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
    /// Finds the category text by matching the item's EnumId against the list GetEnumsAsList builds
    /// from BaseInfoStatuses; the result of FirstOrDefault is used directly, so each EnumId shown
    /// must have a matching entry.
    /// </summary>
    private string GetBaseInfoDescription(BaseInfoResponse item)
    {
        return typeof(BaseInfoStatuses).GetEnumsAsList().FirstOrDefault(c => c.Id == item.EnumId).Description;
    }

    /// <summary>
    /// Shared reload path: raises Refreshing so the Loading overlay shows during the request, then
    /// shows a success toast and re-renders.
    /// </summary>
    private async Task RefreshGrid()
    {
        Refreshing = true;
        await GetBaseInfoListAsync();
        Refreshing = false;
        ToastService.Success("بروزرسانی انجام شد");
        StateHasChanged();
    }

    /// <summary>
    /// Deletes the record by Id; only a non-null response reloads the grid, and any exception from
    /// the call is caught and reported in a message box instead of reaching the page.
    /// </summary>
    private async  Task DeleteAsync(BaseInfoResponse item)
    {
        try
        {
            var response = await  _baseInfoService.DeleteAsync(new DeleteBaseInfoRequest(item.Id));
            if (response != null)
            {
                // RefreshGrid shows its own success toast first, so a delete shows that toast
                // followed by the delete confirmation.
                await RefreshGrid();
                ToastService.Show("با موفقیت حذف شد.");
            }
        }
        catch (Exception e)
        {
            MessageBox.Error("امکان حذف اطلاعات پایه مورد نظر وجود ندارد");
        }
    }
    

    /// <summary>
    /// Filters only the rows already loaded for the current page. An empty or null text restores
    /// all loaded rows; otherwise a row stays when its title or category text contains the text,
    /// using string.Contains, which is case-sensitive.
    /// </summary>
    public void filter(string text)
    {
        System.Console.WriteLine(text);
        if(text.IsNullOrEmpty())
        {
            Model = LoadModel.Items.ToList();
        }
        else
        {
            Model = LoadModel.Items.Where(c => c.Title.Contains(text) || GetBaseInfoDescription(c.EnumId).Contains(text)).ToList();
        }
        StateHasChanged();
    }
    /// <summary>
    /// Same lookup as the overload above but keyed by a raw EnumId, used by filter to match rows on
    /// their category text.
    /// </summary>
    private string GetBaseInfoDescription(int EnumId)
    {
        return typeof(BaseInfoStatuses).GetEnumsAsList().FirstOrDefault(c => c.Id == EnumId).Description;
    }

}
