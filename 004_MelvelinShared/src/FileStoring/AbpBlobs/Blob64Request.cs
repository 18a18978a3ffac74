namespace Melvelin.Shared.FileStoring.AbpBlobs;

/// <summary>
/// One file of an upload, its content in base64.
/// </summary>
public class Blob64Request
{
    public string FileName { get; set; }
    public string FileBase64 { get; set; }
    public SizeTypeStatuses SizeType { get; set; }
}
