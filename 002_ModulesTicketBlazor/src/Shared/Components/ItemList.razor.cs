/*
 * Displays DataSource items through ItemTemplate inside a scrolling area capped at 68% of the
 * viewport height. It shows EmptyTemplate for an empty source and can add a DataPaginator below
 * the list. DataSource is never sliced here, so the parent supplies only the items of the current
 * page. Page and size choices made in the paginator come back through OnBucketSizeChanged and
 * HandlePageRequest. These update CurrentPage and PageSize and forward them to the parent as a
 * (size, page) tuple, so the parent can load the matching items.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Shared.Components.DataGrid;

namespace Modules.Ticket.Blazor.Shared.Components
{
    public class ItemList<ListItemType> : ComponentBase
    {
        [Parameter]
        public string StyleClass { get; set; }
        [Parameter]
        public RenderFragment<ListItemType> ItemTemplate { get; set; }
        [Parameter]
        public RenderFragment EmptyTemplate { get; set; }
        /// <summary>
        /// May still be null when the parent renders before loading it; nothing is listed then.
        /// </summary>
        [Parameter]
        public IEnumerable<ListItemType> DataSource { get; set; } = null!;
        [Parameter]
        public bool Paginator { get; set; } = true;
        [Parameter]
        public int CurrentPage { get; set; } = 1;
        [Parameter]
        public bool ManualPageHandling { get; set; }
        [Parameter]
        public long TotalItems { get; set; }
        [Parameter]
        public int BucketSize { get; set; } = 10;
        /// <summary>
        /// Not a parameter; it starts at BucketSize and changes only through the paginator, which is
        /// fed this value.
        /// </summary>
        public int PageSize { get; set; } = 10;
        [Parameter]
        public EventCallback<(int size, int page)> OnPageSizeChanged { get; set; }
        [Parameter]
        public EventCallback<(int size, int page)> OnPageRequested { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "item-list");

            builder.OpenComponent<ScrollView>(2);
            builder.AddComponentParameter(3, "Style", "max-height: 68vh");
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(5, "div");
                content.AddAttribute(6, "class", StyleClass + " p-2");
                if (ItemTemplate != null)
                {
                    if (ManualPageHandling && DataSource != null)
                    {
                        foreach (var listItem in DataSource)
                        {
                            content.AddContent(7, ItemTemplate(listItem));
                        }
                    }
                    else if (DataSource != null)
                    {
                        foreach (var listItem in DataSource)
                        {
                            content.AddContent(8, ItemTemplate(listItem));
                        }
                    }
                }
                // A null DataSource gives null here, which is not 0, so the empty template appears
                // only for a source that is loaded but empty, even when ItemTemplate is null.
                // Count() walks the source again, so a lazy sequence is enumerated twice.
                if (DataSource?.Count() == 0)
                {
                    content.AddContent(9, EmptyTemplate);
                }
                // This spacer is added after the content in every case, whether or not any item
                // was listed.
                content.AddMarkupContent(10, "<div class=\"my-7\"></div>");
                content.CloseElement();
            }));
            builder.CloseComponent();

            if (Paginator)
            {
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "grid-footer");
                builder.OpenComponent<DataPaginator>(13);
                builder.AddComponentParameter(14, "NumberOfRecords", TotalItems);
                // CurrentPage is a parameter that is also set inside the component, so a parent
                // render that passes its own value overwrites the local change.
                builder.AddComponentParameter(15, "CurrentPage", CurrentPage);
                builder.AddComponentParameter(16, "BucketSize", PageSize);
                builder.AddComponentParameter(17, "BucketSizeChanged", EventCallback.Factory.Create<int>(this, OnBucketSizeChanged));
                builder.AddComponentParameter(18, "OnPageRequested", EventCallback.Factory.Create<int>(this, HandlePageRequest));
                builder.AddComponentParameter(19, "En", false);
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Falls back to page 1 when the new size puts the page's start past the end, e.g. size 50,
        /// page 2, 45 items: 50 &gt;= 45 gives page 1, while size 20, page 3 keeps page 3.
        /// </summary>
        public async Task OnBucketSizeChanged(int size)
        {
            PageSize = size;
            if (PageSize * (CurrentPage - 1) >= TotalItems)
            {
                CurrentPage = 1;
            }
            // The tuple carries the page after any reset, for example (50, 1) in the fall-back
            // case.
            await OnPageSizeChanged.InvokeAsync((size, CurrentPage));
        }
        protected override void OnInitialized()
        {
            // OnInitialized runs once, so BucketSize is read only at first initialization. The
            // paginator is then fed PageSize, and later BucketSize values from the parent do not
            // reach it.
            PageSize = BucketSize;
        }
        private async Task HandlePageRequest(int requestedPage)
        {
            // The page is stored before the callback, so the tuple sent and the page given to the
            // paginator on the next render agree. For example, requesting page 3 at size 20 sends
            // (20, 3).
            CurrentPage = requestedPage;
            await OnPageRequested.InvokeAsync((PageSize, CurrentPage));
        }

    }
}
