namespace Melvelin.Shared.FileStoring.AbpBlobs;

/// <summary>
/// A stored file; BlobBase64 holds its content only where the call returns it.
/// </summary>
public class BlobResponse
{
    public Guid Id { get; set; }
    public string FileName { get; set; }
    public string FileType { get; set; }
    public long FileSize { get; set; }
    public string BlobBase64 { get; set; }
    public DateTime CreationTime { get; set; }
}
