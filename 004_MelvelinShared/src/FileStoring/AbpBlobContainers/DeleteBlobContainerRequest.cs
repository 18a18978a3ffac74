/*
 * Blob container deletion request using HTTP DELETE, declaring no fields of its own.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.FileStoring.AbpBlobContainers;

public class DeleteBlobContainerRequest : RequestBase
{
    public DeleteBlobContainerRequest() : base("/BlobContainers", "/BlobContainers", HttpMethod.Delete)
    {
    }
}
