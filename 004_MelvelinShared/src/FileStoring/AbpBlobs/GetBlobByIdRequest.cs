/*
 * Fetches one stored blob with GET; it declares no Id property itself.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.FileStoring.AbpBlobs;

public class GetBlobByIdRequest : RequestBase
{
    public GetBlobByIdRequest() : base("/api/file-storing/blobs/get-by-id", "/api/file-storing/blobs", HttpMethod.Get)
    {
    }
}
