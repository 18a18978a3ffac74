using Melvelin.Shared.Models;

namespace Melvelin.Shared.FileStoring.AbpBlobs;

/// <summary>
/// One file with its content in base64.
/// </summary>
public class DownloadFileByNameRequest : RequestBase
{
    public DownloadFileByNameRequest() : base("/api/file-storing/blobs/download", "/api/file-storing/blobs", HttpMethod.Get)
    {
    }

    public Guid Id { get; set; }
}
