/*
 * Shows one stored file as a card, with an icon chosen from its file type and its size, and
 * downloads the file on request. DownloadAsync asks the file storing service for the file by its
 * Id, which returns the content as base64 with its name. It then passes the name and content to
 * the browser script function downloadBase64File. IsDownloading is true for the whole download.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Modules.Ticket.Blazor.Services;
using Melvelin.Shared.FileStoring.AbpBlobs;

namespace Modules.Ticket.Blazor.Components;

public partial class FileCard
{
    [Inject] private IJSRuntime _JS { get; set; }
    [Inject] private ITicketService _ticketService { get; set; } = default!;
    [Inject] private IFileStoringService FileStoringService { get; set; } = default!;
    [Parameter] public BlobResponse Item { get; set; } = new();
    public ElementReference DownloadLinkRef { get; set; }
    /// <summary>
    /// A null Item or FileType becomes an empty string, which matches no case and gives the unknown
    /// icon.
    /// </summary>
    private Type ComponentType => GetFileComponent(Item?.FileType ?? "");
    /// <summary>
    /// Shows the stored number as given, with a "Kb" suffix and no unit conversion.
    /// </summary>
    private string FileSize => $"{Item?.FileSize} Kb";
    private bool IsDownloading { get; set; }

    private string base64 = "";
    private string fileName = "";
    private string contentType = "";

    private async Task DownloadAsync()
    {
        IsDownloading = true;
        try
        {
            var request = new DownloadFileByNameRequest()
            {
                Id = Item!.Id,

            };
            var blob = await FileStoringService.DownloadAsync(request);

            base64 = blob.BlobBase64;
            contentType = blob.FileType;
            fileName = blob.FileName;
            // Needs a script function of this name on the page; the whole file travels to the
            // browser as one base64 string.
            await _JS.InvokeVoidAsync("downloadBase64File", fileName, base64);
        }
        finally
        {
            // Also reached when the service or script call throws, so the button comes back; the
            // render is asked for here, as a failed handler is not rendered again after it.
            IsDownloading = false;
            StateHasChanged();
        }
    }

    private Type GetFileComponent(string fileType)
    {
        // The `{ }` pattern only matches non-null strings, the checks run top to bottom, and the
        // first case-sensitive substring match wins. For example, "image/jpeg" gives JpegFileIcon,
        // while "image/jpg" or "text/plain" matches nothing and gives UnknownFileIcon.
        switch (fileType)
        {
            case { } when fileType.Contains("xls"):
                return typeof(ExcelFileIcon);
            case { } when fileType.Contains("jpeg"):
                return typeof(JpegFileIcon);
            case { } when fileType.Contains("mp3"):
                return typeof(Mp3FileIcon);
            case { } when fileType.Contains("pdf"):
                return typeof(PdfFileIcon);
            case { } when fileType.Contains("png"):
                return typeof(PngFileIcon);
            case { } when fileType.Contains("txt"):
                return typeof(TxtFileIcon);
            case { } when fileType.Contains("doc"):
                return typeof(WordFileIcon);
            case { } when fileType.Contains("zip"):
                return typeof(ZipFileIcon);
            default:
                return typeof(UnknownFileIcon);
        }

    }
}
