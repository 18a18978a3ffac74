/*
 * Blob container update request using HTTP PUT, declaring no fields of its own.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.FileStoring.AbpBlobContainers;

public class UpdateBlobContainerRequest : RequestBase
{
    public UpdateBlobContainerRequest() : base("/BlobContainers", "/BlobContainers", HttpMethod.Put)
    {
    }
}
