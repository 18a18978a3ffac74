namespace Melvelin.Shared.FileStoring.AbpBlobs;

/// <summary>
/// ParentId is the id of the record the files belong to.
/// </summary>
public class BlobFilter
{
    public Guid? ParentId { get; set; }
}
