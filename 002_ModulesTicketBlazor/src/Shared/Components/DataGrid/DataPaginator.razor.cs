/*
 * Builds a pager's page-link list and reports navigation to the parent. GeneratePagination derives
 * the page count from NumberOfRecords and BucketSize and fills _paginator with page numbers, using
 * 0 to separate non-adjacent numbers. It runs on init and whenever incoming parameters include
 * NumberOfRecords. Next, previous and go-to change CurrentPage, rebuild the list, then raise
 * OnPageRequested followed by OnPageSizeChanged with (size, page). A bucket change resets to page
 * 1 and raises its callbacks without rebuilding the list.
 */
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Shared.Components.DataGrid;

public partial class DataPaginator
{
    #region Parameters

    [Parameter]
    public bool En { get; set; } = true;

    [Parameter]
    public long NumberOfRecords { get; set; }

    [Parameter]
    public int[] PageBuckets { get; set; } = new int[3] { 30, 50, 100 };

    [Parameter]
    public int BucketSize { get; set; } = 30;
    
    [Parameter]
    public EventCallback<int> BucketSizeChanged { get; set; }

    [Parameter]
    public int CurrentPage { get; set; } = 1;

    [Parameter]
    public EventCallback<int> OnPageRequested { get; set; }

    [Parameter]
    public EventCallback<(int,int)> OnPageSizeChanged { get; set; }

    #endregion

    #region Members

    /// <summary>
    /// Starts at 1, so NextPage does nothing until a record count has produced the real page count.
    /// </summary>
    private int _numberofPages = 1;
    /// <summary>
    /// Page numbers to render, in order; 0 entries mark a gap between runs.
    /// </summary>
    private List<int> _paginator = new List<int>();

    #endregion

    #region Methods
    public async Task NextPage()
    {
        if (CurrentPage < _numberofPages)
        {
            CurrentPage++;
            GeneratePagination();
            await OnPageRequested.InvokeAsync(CurrentPage);
            await OnPageSizeChanged.InvokeAsync( ( BucketSize, CurrentPage ));
        }
    }

    public async Task PreviousPage()
    {
        if (CurrentPage > 1)
        {
            CurrentPage--;
            GeneratePagination();
            await OnPageRequested.InvokeAsync(CurrentPage);
            await OnPageSizeChanged.InvokeAsync((BucketSize, CurrentPage));
        }
    }

    private async Task GoToPage(int pageNumber)
    {
        // Only an upper bound is checked here; it is the caller's job to pass a page that is 1 or
        // above.
        if (pageNumber <= _numberofPages)
        {
            CurrentPage = pageNumber;
            GeneratePagination();
            await OnPageRequested.InvokeAsync(CurrentPage);
            await OnPageSizeChanged.InvokeAsync((BucketSize, CurrentPage));
        }
    }

    private void GeneratePagination()
    {
        // With no records there are no page links and a single page, as before the first load.
        if (NumberOfRecords > 0)
        {
            _numberofPages = (int)Math.Ceiling((double)NumberOfRecords / BucketSize); // EX: 16/5 = 3.2 => 4 pages
            var pageLimit = 2; // -2 -1 | 0 | 1 2
            _paginator.Clear();

            // With up to six pages all of them are listed, for example 5 pages gives 1 2 3 4 5.
            if (_numberofPages <= (pageLimit + 4))
            {
                for (int i = 0; i < _numberofPages; i++)
                {
                    _paginator.Add(i + 1);
                }
            }
            else if (CurrentPage <= (pageLimit + 2))
            {
                // Near the start (page 4 or less), pages 1 to CurrentPage+2 are listed, then a
                // gap, then the last page: 10 pages on page 3 gives 1 2 3 4 5 0 10.
                for (int i = 1; i <= (CurrentPage + pageLimit); i++)
                {
                    _paginator.Add(i);
                }
                _paginator.Add(0);
                _paginator.Add(_numberofPages);
            }
            else if (CurrentPage - pageLimit > 1 && CurrentPage + pageLimit + 1 < _numberofPages)
            {
                // In the middle, the first page, a gap, two pages each side of the current one,
                // another gap and the last page are listed: page 6 of 12 gives 1 0 4 5 6 7 8 0 12.
                _paginator.Add(1);
                _paginator.Add(0);
                for (int i = CurrentPage - pageLimit; i <= CurrentPage + pageLimit; i++)
                {
                    _paginator.Add(i);
                }   
                _paginator.Add(0);
                _paginator.Add(_numberofPages);
            }
            else
            {
                // Near the end, the first page, a gap, then every page from CurrentPage-2 to the
                // last are listed: page 10 of 12 gives 1 0 8 9 10 11 12.
                _paginator.Add(1);
                _paginator.Add(0);

                for (int i = CurrentPage - pageLimit; i < _numberofPages; i++)
                {
                    _paginator.Add(i);
                }
                _paginator.Add(_numberofPages);

            }
        }
        else
        {
            _numberofPages = 1;
            _paginator.Clear();
        }

        // Needed because the rebuild can run outside an event handler, for example from
        // SetParametersAsync.
        this.StateHasChanged();
    }

    #endregion

    #region Overrides
    protected override void OnInitialized()
    {
        GeneratePagination();
        base.OnInitialized();
    }

    public override async Task SetParametersAsync(ParameterView parameters)
    {
        var CanReInit = false;
        // The check runs before the base call so it sees which parameters arrived. The rebuild
        // runs after it, so it uses the newly assigned NumberOfRecords, BucketSize and
        // CurrentPage.
        if (parameters.TryGetValue<long?>(nameof(NumberOfRecords), out var numberOfRecords) && numberOfRecords.HasValue)
            CanReInit = true;


        // On first render this also runs OnInitialized, so the list is built there and again just
        // below.
        await base.SetParametersAsync(parameters);
        if (CanReInit)
            GeneratePagination();


    }
    private async Task ChangeBucketSize(int size)
    {
        // Neither CurrentPage nor the page list changes here; only the parent is told the new
        // size.
        this.BucketSize = size;
        await this.BucketSizeChanged.InvokeAsync(BucketSize);
    }

    private async Task BucketChanged(ChangeEventArgs e)
    {
        if (e.Value != null)
        {
            // int.Parse throws if the selected value is not a whole number.
            this.BucketSize = int.Parse(e.Value?.ToString()!);
            // Resets the choices to the defaults, replacing any set the parent supplied.
            this.PageBuckets = new int[3] { 30, 50, 100 };
            this.CurrentPage = 1;
            await this.BucketSizeChanged.InvokeAsync(BucketSize);
            await this.OnPageSizeChanged.InvokeAsync((BucketSize, CurrentPage));
        }
    }

    #endregion
}
