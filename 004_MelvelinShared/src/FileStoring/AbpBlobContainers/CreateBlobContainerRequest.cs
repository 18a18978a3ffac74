/*
 * Blob container creation request using HTTP POST, declaring no fields of its own.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.FileStoring.AbpBlobContainers;

public class CreateBlobContainerRequest : RequestBase
{
    public CreateBlobContainerRequest() : base("/BlobContainers/Upload", "/BlobContainers", HttpMethod.Post)
    {
    }
}
