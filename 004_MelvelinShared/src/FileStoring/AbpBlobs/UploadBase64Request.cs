namespace Melvelin.Shared.FileStoring.AbpBlobs;

/// <summary>
/// Files to store in a blob container; sent inside the request that owns them.
/// </summary>
public class UploadBase64Request
{
    public Guid BlobContainerId { get; set; }
    public List<Blob64Request> FileAttributes { get; set; }
}
