/*
 * Renders a grid of TableItemType items, either from parent-supplied columns and row template or
 * from the item type's public properties. On first initialization, and whenever a parent passes a
 * non-null DataSource, InitDataGrid fills in TotalRecords when unset, builds headers and a column
 * count, and builds string rows when no RowTemplate is given. Row checkboxes and the select-all
 * box keep SelectedItems and report it through OnRowSelectionChange. Page requests, page-size
 * changes and row clicks go to the parent's callbacks, except that clicks in accordion mode only
 * record the active item and set a flag.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.RenderTree;
using Modules.Ticket.Blazor.Shared.Components.DataGrid;
using Newtonsoft.Json;
using Melvelin.Shared.Client.Views.RadzenBlazor.DataGrids;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Modules.Ticket.Blazor.Shared.Components;

public partial class DataGridList<TableItemType> : ComponentBase
{
    /// <summary>
    /// AutoDetectColumns sets this to the header count, but InitDataGrid then overwrites it with
    /// DetectColumnCount. After initialization it holds the DataGridColumn count plus any selection
    /// and row-number columns.
    /// </summary>
    private int _numberOfColumns;
    private int _colNumebrs;
    /// <summary>
    /// Holds the last row clicked; HandleRowClick sets it in both click modes.
    /// </summary>
    private TableItemType activeItem;
    /// <summary>
    /// Only HandleRowClick sets this, and only in accordion mode; nothing in this class sets it
    /// back to false.
    /// </summary>
    private bool displaySubdata = false;
    // Parameters (اختیاری)
    [Parameter] public bool IsGridDataLoaded { get; set; } = true; // ✅ مقدار پیش‌فرض true
    [Parameter] public RenderFragment GridColumns { get; set; }
    [Parameter] public RenderFragment<TableItemType> RowTemplate { get; set; }
    [Parameter] public RenderFragment SubRowTemplate { get; set; }
    [Parameter] public IEnumerable<TableItemType> DataSource { get; set; }
    [Parameter] public bool ShowRowNumber { get; set; }
    [Parameter] public string RowNumberTitle { get; set; } = "#";
    [Parameter] public int TotalRecords { get; set; }
    [Parameter] public bool EnableRowSelection { get; set; }
    [Parameter] public bool EnablePagination { get; set; } = true;
    [Parameter] public bool ManualPageHandling { get; set; }
    [Parameter] public bool ActionMenuHandledByUser { get; set; } = true;
    [Parameter] public bool SubDataAccordionMode { get; set; }

    [Parameter] public EventCallback<List<TableItemType>> OnRowSelectionChange { get; set; }
    [Parameter] public EventCallback<int> OnPageRequested { get; set; }
    [Parameter] public EventCallback<TableItemType> OnDoubleClickAtRow { get; set; }
    [Parameter] public EventCallback<TableItemType> OnClickAtRow { get; set; }
    [Parameter] public EventCallback<(int, int)> OnPageSizeChanged { get; set; }

    /// <summary>
    /// Stays null until the first checkbox change; ItemChecked creates it on demand and CheckAll
    /// replaces it.
    /// </summary>
    public List<TableItemType> SelectedItems { get; set; }
    /// <summary>
    /// PageSize is not a parameter, so only OnBucketSizeChanged changes it.
    /// </summary>
    public int PageSize { get; set; } = 10;
    [Parameter] public int CurrentPage { get; set; } = 1;
    /// <summary>
    /// Renders GridColumns into a scratch builder without displaying it and counts the
    /// DataGridColumn component frames. It then adds one for the selection column and one for the
    /// row-number column; for example, three columns with both flags on gives 5.
    /// </summary>
    private int DetectColumnCount()
    {
        int count = 0;
        if (GridColumns != null)
        {
            var builder = new RenderTreeBuilder();
            GridColumns(builder);
            var frames = builder.GetFrames();
            Console.WriteLine(JsonConvert.SerializeObject((frames.Array).GroupBy(x => x.FrameType).Select(x => new
            {
                Count = x.Count(),
                FrameType = x.Key
            }).ToList()));

            foreach (var frame in frames.Array)
            {
                if (frame.FrameType == RenderTreeFrameType.Component &&
                    frame.ComponentType == typeof(DataGridColumn)) // یا نام کامپوننت مربوطه
                {
                    count++;
                }
            }
        }
        if (EnableRowSelection)
            count++;

        if (ShowRowNumber)
            count++;
        return count;
    }
    private IEnumerable<TableItemType> _filteredDataSource { get; set; }
    private List<string> _DataSourceColumn { get; set; }
    private List<GridRow> _DataSourceRows { get; set; }
    #region Auto Detection DataSource
    /// <summary>
    /// Headers come out as "#" first when numbering is on, then one entry per public instance
    /// property in reflection order. A DisplayName attribute replaces the property name. An
    /// exception is only logged, which can leave the list partly filled.
    /// </summary>
    private async Task AutoDetectColumns()
    {
        try
        {
            _DataSourceColumn = new List<string>();
            if (ShowRowNumber)
                _DataSourceColumn.Add("#");
            foreach (var prop in typeof(TableItemType).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                string propertyName = prop.Name;
                var displayNameAttributes = prop.GetCustomAttributes(typeof(DisplayNameAttribute), true);
                if (displayNameAttributes.Length > 0)
                    _DataSourceColumn.Add((displayNameAttributes[0] as DisplayNameAttribute).DisplayName);
                else
                    _DataSourceColumn.Add(propertyName);
            }
            _numberOfColumns = _DataSourceColumn.Count();
        }
        catch (Exception ex)
        {
            Console.WriteLine("DataGrid->AutoDetectColumns Exception:" + ex.Message);
        }
    }
    /// <summary>
    /// Each row lists every property value, a null one as an empty cell, so the cells stay under
    /// their headers.
    /// </summary>
    private async Task AutoMakeRowsFromDataSource()
    {
        try
        {
            _DataSourceRows = new List<GridRow>();
            // Numbering starts at 1 and runs over the whole DataSource, so the third item gets "3"
            // whatever the current page.
            int rowNumber = 0;
            foreach (var item in DataSource)
            {
                var row = new GridRow();
                var firstCell = true;
                row.cellContent = new List<string>();
                rowNumber++;
                foreach (var prop in typeof(TableItemType).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // A null property value becomes an empty string through the ?? fallback.
                    var value = prop?.GetValue(item)?.ToString() ?? string.Empty;
                    if (value != null)
                    {
                        // The row number goes before the first value, under the "#" header that
                        // only ShowRowNumber adds.
                        if (firstCell && ShowRowNumber)
                        {
                            firstCell = false;
                            row.cellContent.Add(rowNumber.ToString());
                        }
                        row.cellContent.Add(value);
                    }
                }
                _DataSourceRows.Add(row);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("DataGrid->AutoDetectColumns Exception:" + ex.Message);
        }
    }
    #endregion

    #region Events and Methods
    /// <summary>
    /// The event value is cast to bool. On true the item is appended; on false List.Remove drops
    /// the first equal entry. If the first change is an uncheck, the list is still null and the
    /// callback receives null.
    /// </summary>
    private async Task ItemChecked(ChangeEventArgs eventArgs, TableItemType item)
    {
        if (eventArgs.Value != null)
        {
            if ((bool)eventArgs.Value)
            {
                if (SelectedItems == null)
                    SelectedItems = new List<TableItemType>();
                SelectedItems.Add(item);
            }
            else
            {
                if (SelectedItems?.Count() > 0)
                    SelectedItems.Remove(item);
            }
            await OnRowSelectionChange.InvokeAsync(SelectedItems);
        }
    }
    /// <summary>
    /// Checking selects a copy of every item in DataSource, not just the visible page; unchecking
    /// reports an empty list.
    /// </summary>
    private async Task CheckAll(ChangeEventArgs eventArgs)
    {
        if (eventArgs.Value != null)
        {
            bool isChecked = (bool)eventArgs.Value;
            SelectedItems = new List<TableItemType>();
            if (isChecked)
            {
                if (DataSource != null)
                    SelectedItems = DataSource.ToList();
            }
            else
            {
                SelectedItems.Clear();
            }
            await OnRowSelectionChange.InvokeAsync(SelectedItems);
        }
    }
    private async Task HandlePageRequest(int requestedPage)
    {
        // CurrentPage is updated before the callback, so the parent is notified after the
        // component already reflects the new page.
        CurrentPage = requestedPage;
        await OnPageRequested.InvokeAsync(CurrentPage);
    }
    /// <summary>
    /// The parent receives the tuple (PageSize, CurrentPage), for example (25, 3); the current page
    /// is not reset when the size changes.
    /// </summary>
    public async Task OnBucketSizeChanged(int size)
    {
        Console.WriteLine($"OnBucketSizeChanged:{size}");
        PageSize = size;
        await OnPageSizeChanged.InvokeAsync((PageSize, CurrentPage));
    }
    private async Task HandleRowClick(TableItemType item)
    {
        activeItem = item; // هر آیتمی که بخواهیم برای نمایش اطلاعات بیشتر انتخاب شود در اینجا قرار داده می گردد
        if (SubDataAccordionMode)
        {
            displaySubdata = true;
        }
        else
            await OnClickAtRow.InvokeAsync(item);
    }
    void ShowSubData()
    {

    }
    /// <summary>
    /// Double clicks are forwarded in accordion mode too, unlike single clicks.
    /// </summary>
    private async Task HandleRowDoubleClick(TableItemType item)
    {
        await OnDoubleClickAtRow.InvokeAsync(item);
    }
    #endregion

    #region Proccessing
    /// <summary>
    /// TotalRecords is filled only when it is 0 and the data is non-empty: 0 with 12 items becomes
    /// 12, while a passed 240 stays. Headers are built before the column count, and the count
    /// replaces the header count.
    /// </summary>
    private async Task InitDataGrid()
    {
        if (DataSource != null)
        {
            if (TotalRecords == 0 && DataSource.Count() > 0)
                TotalRecords = DataSource.Count();

            _filteredDataSource = DataSource;
        }

        await AutoDetectColumns();
        _numberOfColumns = DetectColumnCount();
        // With a RowTemplate the reflected rows are not rebuilt, so _DataSourceRows keeps whatever
        // it held before.
        if (RowTemplate == null)
            await AutoMakeRowsFromDataSource();
    }

    /// <summary>
    /// Runs inside the first base.SetParametersAsync call. With a non-null DataSource,
    /// SetParametersAsync then runs InitDataGrid a second time.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await InitDataGrid();
    }

    /// <summary>
    /// The parameter check runs before base.SetParametersAsync so that only a non-null DataSource
    /// in this update triggers a rebuild; a TotalRecords the parent does not pass with it is
    /// counted again from the new DataSource.
    /// </summary>
    public override async Task SetParametersAsync(ParameterView parameters)
    {
        bool CanInit = false;
        if (parameters.TryGetValue(nameof(DataSource), out IEnumerable<TableItemType>? enumerable) &&
            enumerable != null)
        {
            CanInit = true;
            if (!parameters.TryGetValue<int>(nameof(TotalRecords), out _))
                TotalRecords = 0;
        }
        // InitDataGrid must run after this call, which assigns the incoming values, so that it
        // reads the new DataSource and TotalRecords.
        await base.SetParametersAsync(parameters);
        if (CanInit)
        {
            await InitDataGrid();
        }
    }
    #endregion
}
