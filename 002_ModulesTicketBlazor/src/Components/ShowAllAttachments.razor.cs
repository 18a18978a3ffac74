/*
 * Lists the attachments of a ticket, or of a case when no TicketId is given, in a virtualized
 * scroll list with a download button per file and a download-all button. TicketId picks the source
 * in both the initial load and the row paging: the ticket service when set, otherwise the file
 * storing service filtered by CaseId. OnInitializedAsync loads AttachmentList, which drives the
 * empty message and download-all, while the Virtualize list fetches its rows separately through
 * GetRows. Downloads fetch a file's base64 content from the file storing service and hand it to
 * the JS function downloadBase64File; the close button raises OnClosing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Tickets;
using Melvelin.Shared.FileStoring.AbpBlobs;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Json;

namespace Modules.Ticket.Blazor.Components;

public partial class ShowAllAttachments : ComponentBase
{
    /// <summary>
    /// Parent id for the blob store lookup, used only while TicketId is null.
    /// </summary>
    [Parameter]
    public Guid? CaseId { get; set; } = null;
    [Parameter] public Guid? TicketId { get; set; }
    /// <summary>
    /// When true, a text label is shown above the list if AttachmentList has no items.
    /// </summary>
    [Parameter] public bool VisibleEmptyContent { get; set; } = false;
    [Inject] IJSRuntime _JS { get; set; }
    [Inject] ITicketService _ticketService { get; set; }
    [Inject] private IFileStoringService FileStoringService { get; set; }
    /// <summary>
    /// Result of the initial load; download-all iterates it and the empty check reads it, while the
    /// virtualized rows are fetched separately.
    /// </summary>
    public GetBlobPaginatedResponse AttachmentList { get; set; } = new();
    [Parameter] public EventCallback<int?> OnClosing { get; set; }
    /// <summary>
    /// Holds the live Virtualize instance once the reference capture during rendering assigns it.
    /// </summary>
    public Virtualize<BlobResponse> VirtualComponent { get; set; }

    #region Rendering
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<style>\r\n\r\n    .FileNameText {\r\n        text-align: right !important;\r\n        font-weight: 700 !important;\r\n    }\r\n\r\n    .CreationText {\r\n        text-align: left !important;\r\n        font-weight: 2 00 !important;\r\n    }\r\n</style>");
        // The empty label is rendered in addition to the list container, which still renders below
        // it.
        if (AttachmentList.Items.Count == 0 && VisibleEmptyContent)
        {
            builder.OpenComponent<Label>(1);
            builder.AddComponentParameter(2, "Value", "فایلی وجود ندارد");
            builder.CloseComponent();
        }
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "style", "height:40vh;overflow-y:scroll;");
        builder.AddAttribute(5, "class", "w-full");
        // Virtualize requests from GetRows only the visible window plus an overscan of 10 rows,
        // treating each row as about 40px tall inside the 40vh scroll box.
        builder.OpenComponent<Virtualize<BlobResponse>>(6);
        builder.AddComponentParameter(7, "OverscanCount", 10);
        builder.AddComponentParameter(8, "ItemSize", 40f);
        builder.AddComponentParameter(9, "ItemsProvider", new ItemsProviderDelegate<BlobResponse>(GetRows));
        // Each file row has an upper line with icon, name and size in KB and a lower line with
        // creation time, creation date and a download button, followed by a divider.
        builder.AddAttribute(10, "ItemContent", (RenderFragment<BlobResponse>)(file => itemBuilder =>
        {
            itemBuilder.OpenComponent<FlexLayout>(11);
            itemBuilder.AddComponentParameter(12, "Vertical", false);
            itemBuilder.AddComponentParameter(13, "Spacing", 3);
            itemBuilder.AddComponentParameter(14, "StyleClass", "justify-content-between  ");
            itemBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(rowBuilder =>
            {
                rowBuilder.OpenComponent<FlexLayout>(16);
                rowBuilder.AddComponentParameter(17, "Vertical", false);
                rowBuilder.AddComponentParameter(18, "Spacing", 3);
                rowBuilder.AddComponentParameter(19, "StyleClass", "justify-content-between  ");
                rowBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    groupBuilder.OpenComponent<FlexLayout>(21);
                    groupBuilder.AddComponentParameter(22, "Align", false);
                    groupBuilder.AddAttribute(23, "ChildContent", (RenderFragment)(cellBuilder =>
                    {
                        // GetFileComponent always returns a type, falling back to UnknownFileIcon,
                        // so every row gets an icon; it is called again to supply that type.
                        if (GetFileComponent(file.FileName) != null)
                        {
                            cellBuilder.OpenComponent<DynamicComponent>(24);
                            cellBuilder.AddComponentParameter(25, "Type", GetFileComponent(file.FileName));
                            cellBuilder.CloseComponent();
                        }
                    }));
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(26, "\r\n                    ");
                    groupBuilder.OpenComponent<FlexLayout>(27);
                    groupBuilder.AddComponentParameter(28, "Align", false);
                    groupBuilder.AddAttribute(29, "ChildContent", (RenderFragment)(cellBuilder =>
                    {
                        cellBuilder.OpenComponent<Label>(30);
                        cellBuilder.AddComponentParameter(31, "StyleClass", "multiline-ellipsis_3 FileNameText ");
                        cellBuilder.AddComponentParameter(32, "Value", file.FileName);
                        cellBuilder.CloseComponent();
                    }));
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(33, "\r\n                    ");
                    groupBuilder.OpenComponent<FlexLayout>(34);
                    groupBuilder.AddComponentParameter(35, "Align", false);
                    groupBuilder.AddAttribute(36, "ChildContent", (RenderFragment)(cellBuilder =>
                    {
                        cellBuilder.OpenComponent<Label>(37);
                        cellBuilder.AddComponentParameter(38, "Value", "kb");
                        cellBuilder.CloseComponent();
                        cellBuilder.AddMarkupContent(39, "\r\n                        ");
                        cellBuilder.OpenComponent<Label>(40);
                        // FileSize is shown as stored, next to a fixed kb label.
                        cellBuilder.AddComponentParameter(41, "Value", file.FileSize.ToString());
                        cellBuilder.CloseComponent();
                    }));
                    groupBuilder.CloseComponent();
                }));
                rowBuilder.CloseComponent();
                rowBuilder.AddMarkupContent(42, "\r\n                ");
                rowBuilder.OpenComponent<FlexLayout>(43);
                rowBuilder.AddComponentParameter(44, "Vertical", false);
                rowBuilder.AddComponentParameter(45, "Spacing", 3);
                rowBuilder.AddComponentParameter(46, "StyleClass", "justify-content-between  ");
                rowBuilder.AddAttribute(47, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    groupBuilder.OpenComponent<FlexLayout>(48);
                    groupBuilder.AddComponentParameter(49, "Align", false);
                    groupBuilder.AddAttribute(50, "ChildContent", (RenderFragment)(cellBuilder =>
                    {
                        cellBuilder.OpenComponent<Label>(51);
                        cellBuilder.AddComponentParameter(52, "StyleClass", "CreationText");
                        // Time and date are formatted separately with the fa-IR culture, HH:mm and
                        // then yyyy/MM/dd, with a "." label between them; a new CultureInfo is
                        // built for each value.
                        cellBuilder.AddComponentParameter(53, "Value", file.CreationTime.ToString("HH:mm", new CultureInfo("fa-IR")));
                        cellBuilder.CloseComponent();
                        cellBuilder.AddMarkupContent(54, "\r\n                        ");
                        cellBuilder.OpenComponent<Label>(55);
                        cellBuilder.AddComponentParameter(56, "Value", ".");
                        cellBuilder.CloseComponent();
                        cellBuilder.AddMarkupContent(57, "\r\n                        ");
                        cellBuilder.OpenComponent<Label>(58);
                        cellBuilder.AddComponentParameter(59, "StyleClass", "CreationText");
                        cellBuilder.AddComponentParameter(60, "Value", file.CreationTime.ToString("yyyy/MM/dd", new CultureInfo("fa-IR")));
                        cellBuilder.CloseComponent();
                    }));
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(61, "\r\n                    ");
                    groupBuilder.OpenComponent<FlexLayout>(62);
                    groupBuilder.AddComponentParameter(63, "Align", false);
                    groupBuilder.AddAttribute(64, "ChildContent", (RenderFragment)(cellBuilder =>
                    {
                        // While download-all runs, every row swaps its button for a spinner, so a
                        // single download cannot be started until the batch ends.
                        if (!IsDownloading)
                        {
                            cellBuilder.OpenElement(65, "button");
                            // The lambda captures this row's file, so each button downloads its
                            // own Id.
                            cellBuilder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DownloadAsync(file.Id)));
                            cellBuilder.AddAttribute(67, "disabled", IsDownloading);
                            cellBuilder.OpenComponent<DownloadIcon>(68);
                            cellBuilder.AddComponentParameter(69, "Width", 40);
                            cellBuilder.AddComponentParameter(70, "Color", "#3ba4c2");
                            cellBuilder.CloseComponent();
                            cellBuilder.CloseElement();
                        }
                        else
                        {
                            cellBuilder.OpenComponent<Spinner>(71);
                            cellBuilder.AddComponentParameter(72, "Color", "#06a7e1");
                            cellBuilder.AddComponentParameter(73, "Width", 20);
                            cellBuilder.CloseComponent();
                        }
                    }));
                    groupBuilder.CloseComponent();
                }));
                rowBuilder.CloseComponent();
            }));
            itemBuilder.CloseComponent();
            itemBuilder.AddMarkupContent(74, "\r\n\r\n\r\n            ");
            itemBuilder.OpenComponent<Divider>(75);
            itemBuilder.CloseComponent();
        }));
        // Assigns the Virtualize instance to VirtualComponent once the renderer creates it.
        builder.AddComponentReferenceCapture(76, value => VirtualComponent = (Virtualize<BlobResponse>)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(77, "\r\n");
        builder.OpenComponent<FlexLayout>(78);
        builder.AddComponentParameter(79, "StyleClass", "mt-2");
        builder.AddComponentParameter(80, "Spacing", 3);
        builder.AddAttribute(81, "ChildContent", (RenderFragment)(footerBuilder =>
        {
            footerBuilder.OpenComponent<Button>(82);
            footerBuilder.AddComponentParameter(83, "Value", "دانلود همه");
            // Download-all works from AttachmentList, the initial load, not from the rows that
            // Virtualize has fetched.
            footerBuilder.AddComponentParameter(84, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(DownloadAllAttachmentsAsync)));
            footerBuilder.CloseComponent();
            footerBuilder.AddMarkupContent(85, "\r\n    ");
            footerBuilder.OpenComponent<Button>(86);
            footerBuilder.AddComponentParameter(87, "Severity", "secondary");
            footerBuilder.AddComponentParameter(88, "Value", "بستن");
            // InvokeAsync is called without an argument, so the OnClosing handler receives null.
            footerBuilder.AddComponentParameter(89, "OnClick", EventCallback.Factory.Create(this, () => OnClosing.InvokeAsync()));
            footerBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
    #endregion

    #region Life Cycle Methods
    protected override async Task OnInitializedAsync()
    {
        // AttachmentList is public and settable, so it is reset to an empty response if it was set
        // to null before loading.
        if (AttachmentList == null)
        {

            AttachmentList = new GetBlobPaginatedResponse();
        }

        // Fetching starts true and is cleared by whichever load branch runs.
        await GetAttachmentsById();

    }

    private async Task GetAttachmentsByTicketId()
    {
        // Newest first by creation time; GetAttachmentsById calls this only when TicketId has a
        // value, so the Guid.Empty fallback is not used on that path.
        GetTicketAttachmentsRequest request = new GetTicketAttachmentsRequest() { Sorting = "CreationTime Desc", TicketId = TicketId ?? Guid.Empty };

        // No SkipCount or MaxResultCount is set on this request, unlike the paged requests in
        // GetRows.
        AttachmentList = await _ticketService.GetTicketAttachmentsPaginatedAsync(request);
        Fetching = false;
    }
    private async Task GetAttachmentsById()
    {
        // Without a TicketId the lookup falls back to the case, and a null CaseId is passed on as
        // a null ParentId filter.
        if (!TicketId.HasValue)
        {
            var request = new GetBlobWithoutBase64PaginatedRequest()
            {
                Sorting = "Id",
                Filter = new BlobFilter { ParentId = CaseId }
            };
            AttachmentList = await FileStoringService.GetPaginatedByParentIdAsync(request);
            Fetching = false;
        }
        else
        {
             await GetAttachmentsByTicketId(); 
        }
    }

    #endregion
    public ElementReference DownloadLinkRef { get; set; }
    /// <summary>
    /// Derived from the Item parameter; a null Item or FileType becomes an empty string, which
    /// GetFileComponent turns into UnknownFileIcon.
    /// </summary>
    private Type ComponentType { get => GetFileComponent(Item?.FileType ?? ""); }
    /// <summary>
    /// Example: FileSize 120 gives "120 Kb", and a null Item gives " Kb".
    /// </summary>
    private string FileSize { get { return $"{Item?.FileSize} Kb"; } }
    /// <summary>
    /// True until the initial attachment load completes.
    /// </summary>
    private bool Fetching { get; set; } = true;
    /// <summary>
    /// Set only by DownloadAllAttachmentsAsync; single downloads leave it false.
    /// </summary>
    private bool IsDownloading { get; set; } = false;

    /// <summary>
    /// These hold the last downloaded file's data and are overwritten by every DownloadAsync call.
    /// </summary>
    private string base64 { get; set; }
    private string fileName { get; set; }
    private string contentType { get; set; }

    /// <summary>
    /// Read only by ComponentType and FileSize; defaults to an empty BlobResponse.
    /// </summary>
    [Parameter]
    public BlobResponse Item { get; set; } = new();

    #region Download Methods
    /// <summary>
    /// Fetches the full file by Id, including its base64 body, stores it in the fields above and
    /// passes the name and base64 to the JS helper; the content type is stored but not passed.
    /// </summary>
    private async Task DownloadAsync(Guid AttachmentId)
    {

        var request = new DownloadFileByNameRequest() { Id = AttachmentId };
        BlobResponse response = await FileStoringService.DownloadAsync(request);


        base64 = response.BlobBase64;
        contentType = response.FileType;
        fileName = response.FileName;

        await _JS.InvokeVoidAsync("downloadBase64File", fileName, base64);
    }
    /// <summary>
    /// Downloads run one after another, each awaiting its own server round trip and JS call, so a
    /// failure stops the remaining files; IsDownloading is cleared either way.
    /// </summary>
    private async Task DownloadAllAttachmentsAsync()
    {
        // Set before the first await, so the render that happens when the handler yields already
        // shows the spinners.
        IsDownloading = true;
        try
        {
            // Example: three items give three DownloadAsync calls in sequence, each with its own
            // server fetch and JS call.
            foreach (var item in AttachmentList.Items)
            {
                await DownloadAsync(item.Id);
            }
        }
        finally
        {
            // A failed handler is not rendered again after it, so the render is asked for here.
            IsDownloading = false;
            StateHasChanged();
        }
    }

    #endregion
    #region Helper Methods
    /// <summary>
    /// Matches by case-sensitive substring in the listed order, and the first hit wins:
    /// "report.xlsx" gives ExcelFileIcon and "a.docx" gives WordFileIcon, while "PHOTO.PNG" or
    /// "x.jpg" match no case and give UnknownFileIcon.
    /// </summary>
    private Type GetFileComponent(string fileNameOrType)
    {
        // Null becomes an empty string, which matches no case.
        switch (fileNameOrType ?? "")
        {
            case var s when s.Contains("xls"):
                return typeof(ExcelFileIcon);
            case var s when s.Contains("jpeg"):
                return typeof(JpegFileIcon);
            case var s when s.Contains("mp3"):
                return typeof(Mp3FileIcon);
            case var s when s.Contains("pdf"):
                return typeof(PdfFileIcon);
            case var s when s.Contains("png"):
                return typeof(PngFileIcon);
            case var s when s.Contains("txt"):
                return typeof(TxtFileIcon);
            case var s when s.Contains("doc"):
                return typeof(WordFileIcon);
            case var s when s.Contains("zip"):
                return typeof(ZipFileIcon);
            default:
                return typeof(UnknownFileIcon);
        }
    }

    /// <summary>
    /// Maps the Virtualize window onto a paged request, with StartIndex as SkipCount and Count as
    /// MaxResultCount, so a request for rows 20 to 34 sends skip 20 and take 15.
    /// </summary>
    private async ValueTask<ItemsProviderResult<BlobResponse>> GetRows(ItemsProviderRequest request)
    {
        // Rows come from the same source as the initial load: the blob store by CaseId when no
        // TicketId is set, otherwise the ticket endpoint.
        var response = !TicketId.HasValue ? await FileStoringService.GetPaginatedByParentIdAsync(new GetBlobWithoutBase64PaginatedRequest()
        {
            Sorting = "Id",
            SkipCount = request.StartIndex,
            MaxResultCount = request.Count,
            Filter = new BlobFilter { ParentId = CaseId }
        }) : await _ticketService.GetTicketAttachmentsPaginatedAsync(new GetTicketAttachmentsRequest()
        {
            Sorting = "CreationTime Desc",
            SkipCount = request.StartIndex,
            MaxResultCount = request.Count,
            TicketId = TicketId ?? Guid.Empty
        });

        // TotalCount, cast to int, tells Virtualize how many rows exist so it can size the scroll
        // area.
        return new ItemsProviderResult<BlobResponse>(response.Items, (int)response.TotalCount);
    }
    #endregion
}
