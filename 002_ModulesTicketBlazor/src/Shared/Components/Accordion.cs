/*
 * Renders a generic HTML table for a sequence of items, with optional per-row checkboxes, a
 * skeleton placeholder body while loading and a paginator footer. Columns and rows come either
 * from the parent's GridColumns and RowTemplate fragments or, when those are absent, from
 * reflection over the item type's public properties. OnParametersSetAsync fills TotalRecords, the
 * column titles and the string rows before each render, so BuildRenderTree only reads that state.
 * Checkbox, click and page events update SelectedItems, activeItem or _currentPage and forward the
 * change to the parent's callbacks, while _currentPage and _currentBucketSize pick which slice of
 * the items is shown.
 */
using System.ComponentModel;
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Melvelin.Shared.Client.Views.RadzenBlazor.DataGrids;
using Modules.Ticket.Blazor.Shared.Components.DataGrid;

namespace Modules.Ticket.Blazor.Shared.Components;

/// <summary>
/// TableItemType is both the element type of DataSource and the type whose public instance
/// properties supply the auto-detected column titles and cells.
/// </summary>
public class Accordion<TableItemType> : ComponentBase
{
    #region props

    /// <summary>
    /// Set by AutoDetectColumns to the count of auto-detected titles, including the "#" column when
    /// ShowRowNumber is on.
    /// </summary>
    int _numberOfColumns;    // number of columns that must be displayed
    /// <summary>
    /// Set by HandleRowClick to the item of the last clicked row.
    /// </summary>
    TableItemType? activeItem; // will hold the active item in View Mode.

    /// <summary>
    /// Switched on by HandleRowClick when SubDataAccordionMode is on; nothing in this class
    /// switches it off again.
    /// </summary>
    bool displaySubdata = false;

    #endregion props

    #region Html Builder

    /// <summary>
    /// Each builder call site keeps a fixed sequence number that Blazor uses to match nodes between
    /// renders, so a new call needs its own literal number rather than a computed or shared one;
    /// the same number repeating inside a loop is fine because it still comes from one call site.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "table-responsive scroll-custom grid-view");

        __builder.OpenElement(2, "table");
        __builder.AddAttribute(3, "class", "table");

        __builder.OpenElement(4, "thead");
        __builder.OpenElement(5, "tr");

        // With a GridColumns fragment the header is whatever the parent supplies, preceded by the
        // select-all checkbox cell when row selection is on, so it lines up with the checkbox cell
        // each body row gets.
        if (GridColumns != null)
        {
            if (EnableRowSelection)
            {
                __builder.OpenElement(6, "th");
                __builder.AddAttribute(7, "scope", "col");
                __builder.OpenElement(8, "label");
                __builder.AddAttribute(9, "class", "lbl-checkbox");
                __builder.OpenElement(10, "input");
                __builder.AddAttribute(11, "class", "form-check-input");
                __builder.AddAttribute(12, "type", "checkbox");
                // The header checkbox selects or clears every item of DataSource through CheckAll;
                // the returned task is discarded, so the handler itself returns at once.
                __builder.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs eventArgs) => {

                    _ = CheckAll(eventArgs);
                }));
                
                // Closes input, label and th, in that order.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            
            __builder.AddContent(14, GridColumns);
        }
        else if (DataSource != null)
        {
            // Auto-detected column titles are used only when no GridColumns fragment is given.
            // They come from AutoDetectColumns, which runs in OnParametersSetAsync. The selection
            // column gets an empty title cell.
            if (EnableRowSelection)
            {
                __builder.AddMarkupContent(65, "<th scope=\u0022col\u0022></th>");
            }

            foreach (string columnTitle in _DataSourceColumn)
            {
                __builder.OpenElement(15, "th");
                __builder.AddContent(16, columnTitle);
                __builder.CloseElement();
            }
        }

        // Closes tr and thead before the body starts.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(17, "\r\n        ");
        __builder.OpenElement(18, "tbody");

        // Rows render only when loading has finished and the source has at least one item.
        // While loading, or before any source is given, the body is filled with skeleton
        // placeholder rows; a loaded empty source leaves the body empty.
        bool hasData = IsGridDataLoaded && DataSource != null && DataSource.Count() > 0;

        if (hasData)
        {
            // With a RowTemplate the parent's fragment renders the cells, and this method adds
            // only the tr and, with selection on, the leading checkbox cell.
            if (RowTemplate != null)
            {
                // In manual page handling every item of DataSource is rendered without slicing,
                // and these rows carry no click or double-click handlers; page moves still reach
                // the parent through OnPageRequested.
                if (ManualPageHandling)
                {
                    foreach (TableItemType item in DataSource!)
                    {
                        __builder.OpenElement(19, "tr");
                        if (EnableRowSelection)
                        {
                            __builder.OpenElement(20, "td");
                            __builder.OpenElement(21, "label");
                            __builder.AddAttribute(22, "class", "lbl-checkbox");

                            // The two branches differ only in the checked attribute; an unselected
                            // item, or a null SelectedItems, gets an unchecked box.
                            if (SelectedItems?.Contains(item) ?? false)
                            {
                                __builder.OpenElement(23, "input");
                                __builder.AddAttribute(24, "class", "form-check-input");
                                __builder.AddAttribute(25, "type", "checkbox");
                                __builder.AddAttribute(26, "checked");
                                __builder.AddAttribute(27, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs eventArgs) => {

                                    this.ItemChecked(eventArgs, item);
                                }));
                                
                                __builder.CloseElement();
                            }
                            else
                            {
                                __builder.OpenElement(28, "input");
                                __builder.AddAttribute(29, "class", "form-check-input");
                                __builder.AddAttribute(30, "type", "checkbox");
                                __builder.AddAttribute(31, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs eventArgs) => {

                                    this.ItemChecked(eventArgs, item);
                                }));
                                
                                __builder.CloseElement();
                            }

                            __builder.CloseElement();
                            __builder.CloseElement();
                        }

                        __builder.AddContent(32, RowTemplate(item));
                        __builder.CloseElement();
                    }
                }
                else
                {
                    // Client-side paging slices DataSource: page 3 with the bucket size 10 skips
                    // 20 items and takes items 20 to 29, and a last page with fewer items simply
                    // yields fewer rows.
                    foreach (TableItemType item in DataSource!.Skip((_currentPage - 1) * _currentBucketSize).Take(_currentBucketSize))
                    {
                        __builder.OpenElement(33, "tr");
                        // Clicks go to HandleRowClick and double clicks to HandleRowDoubleClick,
                        // each bound to this row's item.
                        __builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleRowClick(item)));
                        __builder.AddAttribute(35, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleRowDoubleClick(item)));
                        
                        if (EnableRowSelection)
                        {
                            __builder.OpenElement(36, "td");
                            __builder.OpenElement(37, "label");
                            __builder.AddAttribute(38, "class", "lbl-checkbox");

                            if (SelectedItems?.Contains(item) ?? false)
                            {
                                __builder.OpenElement(39, "input");
                                __builder.AddAttribute(40, "class", "form-check-input");
                                __builder.AddAttribute(41, "type", "checkbox");
                                __builder.AddAttribute(42, "checked");
                                __builder.AddAttribute(43, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs eventArgs) => {

                                    this.ItemChecked(eventArgs, item);
                                }));
                                
                                __builder.CloseElement();
                            }
                            else
                            {
                                __builder.OpenElement(44, "input");
                                __builder.AddAttribute(45, "class", "form-check-input");
                                __builder.AddAttribute(46, "type", "checkbox");
                                __builder.AddAttribute(47, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs eventArgs) => {

                                    this.ItemChecked(eventArgs, item);
                                }));
                                __builder.CloseElement();
                            }

                            __builder.CloseElement();
                            __builder.CloseElement();
                        }

                        __builder.AddContent(48, RowTemplate(item));
                        __builder.CloseElement();
                    }
                }
            }
            else
            {
                // Auto-made rows are sliced the same way as DataSource, so a row's position in
                // _DataSourceRows matches its item's position in DataSource.
                IEnumerable<GridRow> sourceRows = _DataSourceRows!.Skip((_currentPage - 1) * _currentBucketSize).Take(_currentBucketSize);

                foreach (GridRow gridRow in sourceRows)
                {
                    __builder.OpenElement(49, "tr");
                    // A row without cell content still renders as an empty tr.
                    if (gridRow.cellContent != null)
                    {
                        if (EnableRowSelection)
                        {
                            // The row's item sits at the same index in DataSource, since the rows
                            // are built from it in order.
                            TableItemType item = DataSource!.ElementAt(_DataSourceRows.IndexOf(gridRow));
                            __builder.OpenElement(50, "td");
                            __builder.OpenElement(66, "label");
                            __builder.AddAttribute(67, "class", "lbl-checkbox");
                            __builder.OpenElement(68, "input");
                            __builder.AddAttribute(69, "class", "form-check-input");
                            __builder.AddAttribute(70, "type", "checkbox");
                            // Here checked is passed as a bool; Blazor leaves the attribute out
                            // when it is false, which gives the same result as the two-branch form
                            // used for RowTemplate rows.
                            __builder.AddAttribute(71, "checked", SelectedItems?.Contains(item) ?? false);
                            __builder.AddAttribute(72, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs eventArgs) => {

                                this.ItemChecked(eventArgs, item);
                            }));
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }

                        // One td per string, in property order, with the row number first when
                        // ShowRowNumber is on, matching the auto-detected header titles.
                        foreach (string cell in gridRow.cellContent)
                        {
                            __builder.OpenElement(51, "td");
                            __builder.AddContent(52, cell);
                            __builder.CloseElement();
                        }
                    }

                    __builder.CloseElement();
                }
            }
        }
        else if (!IsGridDataLoaded || DataSource == null)
        {
            // Placeholder rows: as many as the page size, each with skeleton cells for the
            // selection column, for each auto-detected title when GridColumns is given, and for
            // the action menu when ActionMenuHandledByUser is on.
            for (int i = 0; i < this._currentBucketSize; ++i)
            {
                __builder.OpenElement(53, "tr");
                if (EnableRowSelection)
                {
                    __builder.AddMarkupContent(54, "<td><div class=\u0022cell-skeleton-box\u0022></div></td>");
                }

                if (GridColumns != null)
                {
                    foreach (string columnTitle in _DataSourceColumn)
                    { 
                        __builder.AddMarkupContent(55, "<td><div class=\u0022cell-skeleton-box\u0022></div></td>");
                    }
                }

                if (ActionMenuHandledByUser)
                {
                    __builder.AddMarkupContent(56, "<td><div class=\u0022cell-skeleton-box\u0022></div></td>");
                }

                __builder.CloseElement();
            }
        }

        // Closes tbody and table, then, after the hr, closes the outer div.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(57, "\r\n    <hr>");
        __builder.CloseElement();

        // The footer renders whenever pagination is enabled, even when the body has no rows.
        if (EnablePagination)
        {
            __builder.OpenElement(58, "div");
            __builder.AddAttribute(59, "class", "grid-footer");
            // The paginator gets the current page and size, and reports page moves to
            // HandlePageRequest.
            __builder.OpenComponent<DataPaginator>(60);
            // TotalRecords, either passed by the parent or counted from DataSource in
            // OnParametersSetAsync, is handed to the paginator as its record count.
            __builder.AddComponentParameter(61, "NumberOfRecords", (long)TotalRecords);
            __builder.AddComponentParameter(62, "CurrentPage", _currentPage);
            __builder.AddComponentParameter(63, "BucketSize", _currentBucketSize);
            __builder.AddComponentParameter(64, "OnPageRequested", EventCallback.Factory.Create<int>(this, HandlePageRequest));
            
            __builder.CloseComponent();
            __builder.CloseElement();
        }
    }

    #endregion Html Builder

    #region Grid Components

    /// <summary>
    /// Header cells supplied by the parent; when set, they replace the auto-detected header.
    /// </summary>
    [Parameter]
    public RenderFragment GridColumns { get; set; }

    /// <summary>
    /// Renders one item's cells; when null, rows are built by AutoMakeRowsFromDataSource instead.
    /// </summary>
    [Parameter]
    public RenderFragment<TableItemType> RowTemplate { get; set; }

    [Parameter]
    public RenderFragment SubRowTemplate { get; set; }

    #endregion Grid Components

    #region Grid Model

    /// <summary>
    /// Enumerated several times per parameter set and render (Count, Skip, ElementAt), so a lazy
    /// sequence runs again on each of these calls.
    /// </summary>
    [Parameter]
    public IEnumerable<TableItemType> DataSource { get; set; }

    private IEnumerable<TableItemType> _filteredDataSource { get; set; }

    /// <summary>
    /// Titles built by AutoDetectColumns; BuildRenderTree uses them for the auto header and to
    /// count skeleton cells.
    /// </summary>
    List<string> _DataSourceColumn { get; set; }

    /// <summary>
    /// String rows built from DataSource when no RowTemplate is set; null until
    /// AutoMakeRowsFromDataSource first runs.
    /// </summary>
    List<GridRow>? _DataSourceRows { get; set; }


    /// <summary>
    /// Adds a leading "#" column holding the 1-based row number, both in the titles and in the
    /// auto-made rows.
    /// </summary>
    [Parameter]
    public bool ShowRowNumber { get; set; }

    /// <summary>
    /// Rebuilds the title list from scratch on each call: an optional "#", then one title per
    /// public instance property of TableItemType, in the order reflection returns them. A
    /// DisplayName attribute, looked up on inherited members too, overrides the property name. Any
    /// exception is written to the console and swallowed, leaving the titles added so far.
    /// </summary>
    async Task AutoDetectColumns()
    {
        try
        {
            _DataSourceColumn = new List<string>();

            if (ShowRowNumber == true)
            {
                _DataSourceColumn.Add("#");
            }

            // Get the type of TableItemType
            Type tableItemType = typeof(TableItemType);

            // Get the properties of TableItemType
            PropertyInfo[] properties = tableItemType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (PropertyInfo property in properties)
            {
                string colName = property.Name;

                // Check if the property has the DisplayName attribute
                var displayNameAttributes = property.GetCustomAttributes(typeof(DisplayNameAttribute), true);
                // Only the first DisplayName attribute found is used.
                if (displayNameAttributes.Length > 0)
                {
                    DisplayNameAttribute displayNameAttribute = (DisplayNameAttribute)displayNameAttributes[0];
                    _DataSourceColumn.Add(displayNameAttribute.DisplayName);
                }
                else
                {
                    _DataSourceColumn.Add(colName);
                }
            }

            _numberOfColumns = _DataSourceColumn.Count;
        }
        catch (System.Exception ex)
        {
            Console.WriteLine("DataGrid->AutoDetectColumns Exception:" + ex.Message);
        }

    }

    /// <summary>
    /// Turns each DataSource item into a list of strings, one per property, a null value as an
    /// empty string. With ShowRowNumber, the 1-based row number comes first, under the "#" title.
    /// </summary>
    async Task AutoMakeRowsFromDataSource()
    {
        try
        {
            // A new list on each call, so rows from an earlier DataSource are dropped.
            _DataSourceRows = new List<GridRow>()!;

            int rowCounter = 0;

            // A null DataSource throws here; the catch below logs it and _DataSourceRows stays an
            // empty list.
            foreach (var item in DataSource)
            {
                GridRow row = new GridRow();
                bool isFirstCellContent = true;


                row.cellContent = new List<string>();

                // Incremented before the cells are added, so the first row is numbered 1.
                rowCounter++;

                foreach (var property in typeof(TableItemType).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // A property whose value is null gives an empty cell, so every row has one
                    // cell per column.
                    string value = property?.GetValue(item)?.ToString() ?? string.Empty;

                    if (value != null)
                    {
                        // The row number is written just before the first property cell, so a type
                        // with no public properties gives rows without a number.
                        if (isFirstCellContent && ShowRowNumber)
                        {
                            isFirstCellContent = false;

                            row.cellContent.Add(rowCounter.ToString());
                        }
                        row.cellContent.Add(value);
                    }



                }

                _DataSourceRows.Add(row);

            }

        }
        catch (System.Exception ex)
        {
            Console.WriteLine("DataGrid->AutoDetectColumns Exception:" + ex.Message);
        }

    }


    #endregion Grid Model

    #region Grid Parameters

    /// <summary>
    /// Page size: rows per page, the number of skeleton rows and the BucketSize passed to the
    /// paginator.
    /// </summary>
    private int _currentBucketSize = 10;

    /// <summary>
    /// 1-based page index, assigned only here and in HandlePageRequest.
    /// </summary>
    private int _currentPage = 1;

    /// <summary>
    /// When false, the body shows skeleton rows even if DataSource has items.
    /// </summary>
    [Parameter]
    public bool IsGridDataLoaded { get; set; } = true;

    [Parameter]
    public bool EnablePagination { get; set; } = true;

    [Parameter]
    public int TotalRecords { get; set; }

    [Parameter]
    public bool EnableRowSelection { get; set; }


    [Parameter]
    public bool ManualPageHandling { get; set; }

    [Parameter]
    public bool SubDataAccordionMode { get; set; }

    /// <summary>
    /// Adds one skeleton cell to each placeholder row for an action-menu column.
    /// </summary>
    [Parameter]
    public bool ActionMenuHandledByUser { get; set; } = true;

    /// <summary>
    /// Receives the whole SelectedItems list after each checkbox change.
    /// </summary>
    [Parameter]
    public EventCallback<List<TableItemType>> OnRowSelectionChange { get; set; }

    [Parameter]
    public EventCallback<int> OnPageRequested { get; set; }

    [Parameter]
    public EventCallback<TableItemType> OnDoubleClickAtRow { get; set; }

    [Parameter]
    public EventCallback<TableItemType> OnClickAtRow { get; set; }


    /// <summary>
    /// Not a [Parameter], so the parent reaches it through a component reference or
    /// OnRowSelectionChange; ItemChecked creates it on the first check and CheckAll replaces it
    /// with a new list.
    /// </summary>
    public List<TableItemType>? SelectedItems { get; set; }


    #endregion Grid Parameters


    #region EVENTS


    /// <summary>
    /// The event value is cast to bool, so it must be the checkbox's checked state. Checking adds
    /// the item and unchecking removes it, then the parent gets the current list, which is still
    /// null if an uncheck comes before any list exists.
    /// </summary>
    private async Task ItemChecked(ChangeEventArgs eventArgs, TableItemType item)
    {
        if (eventArgs.Value is not null)
        {
            if ((bool)eventArgs.Value)
            {
                if (SelectedItems is null)
                    SelectedItems = new List<TableItemType>();
                SelectedItems.Add(item);
            }
            else
            {
                if (SelectedItems != null && SelectedItems.Count() > 0)
                {
                    SelectedItems.Remove(item);
                }
            }
            await OnRowSelectionChange.InvokeAsync(SelectedItems);
        }

    }


    /// <summary>
    /// Checking copies every DataSource item, not just the current page, into a new list;
    /// unchecking leaves a new empty list. A checked box with a null DataSource also gives an empty
    /// list.
    /// </summary>
    private async Task CheckAll(ChangeEventArgs eventArgs)
    {
        if (eventArgs.Value is not null)
        {
            var isChecked = (bool)eventArgs.Value;
            SelectedItems = new List<TableItemType>();
            if (isChecked)

            {
                if (DataSource is not null)
                {
                    SelectedItems = DataSource.ToList();

                }

            }
            else
            {
                SelectedItems.Clear();
            }

            await OnRowSelectionChange.InvokeAsync(SelectedItems);
        }

    }


    /// <summary>
    /// Stores the page before notifying the parent; because the callback targets this component,
    /// Blazor re-renders it afterwards and the body shows the new slice, for example page 2 with
    /// size 10 showing items 10 to 19.
    /// </summary>
    private async Task HandlePageRequest(int requestedPage)
    {
        _currentPage = requestedPage;
        await OnPageRequested.InvokeAsync(_currentPage);
    }

    /// <summary>
    /// In accordion mode a click only records the item and sets displaySubdata, and OnClickAtRow is
    /// not raised; otherwise the item is recorded and passed to OnClickAtRow.
    /// </summary>
    private async Task HandleRowClick(TableItemType item)
    {
        activeItem = item;
        if (SubDataAccordionMode)
        {
            displaySubdata = true;
        }
        else
        { await OnClickAtRow.InvokeAsync(item); }
    }


    private void ShowSubData()
    {

    }

    /// <summary>
    /// Raised for every double click, whatever the mode.
    /// </summary>
    private async Task HandleRowDoubleClick(TableItemType item)
    {
        await OnDoubleClickAtRow.InvokeAsync(item);
    }
    #endregion EVENTS

    #region Life Cycles

    /// <summary>
    /// A TotalRecords the parent does not pass is counted again from the DataSource it passes.
    /// </summary>
    public override Task SetParametersAsync(ParameterView parameters)
    {
        // A parameter the parent leaves out keeps its old value, so a count taken from an earlier
        // DataSource would stick; resetting to 0 makes OnParametersSetAsync count again.
        if (!parameters.TryGetValue<int>(nameof(TotalRecords), out _))
            TotalRecords = 0;
        return base.SetParametersAsync(parameters);
    }

    /// <summary>
    /// Runs on every parameter set, so a DataSource the parent supplies or replaces later, for
    /// example after an async load, rebuilds the columns, the rows and TotalRecords.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (DataSource != null)
        {
            // A nonzero TotalRecords from the parent wins: 100 with 10 items loaded stays 100,
            // while 0 with 25 items becomes 25. An empty source leaves it at 0.
            if (TotalRecords == 0)
            {
                if (DataSource.Count() > 0)
                {
                    TotalRecords = DataSource.Count();
                }
            }


            _filteredDataSource = DataSource;
        }


        // Columns are detected even when GridColumns is set, since the skeleton rows take their
        // cell count from _DataSourceColumn.
        await AutoDetectColumns();

        // Rows are built only when there is no RowTemplate to render them.
        if (RowTemplate == null)
            await AutoMakeRowsFromDataSource();
    }

    #endregion Life Cycles
}
