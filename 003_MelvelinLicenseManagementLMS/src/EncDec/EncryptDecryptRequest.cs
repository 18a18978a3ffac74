/*
 * Request posted to the enc-dec route under the lock-info product; Message holds the text and
 * Encrypt is a flag sent alongside it.
 */
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.EncDec;

public class EncryptDecryptRequest : RequestBase
{
    public EncryptDecryptRequest() : base(
        route: "/api/lms/enc-dec",
        productUniqueName: "lock-info",
        method: System.Net.Http.HttpMethod.Post
    )
    {
    }

    public string Message { get; set; }
    public bool Encrypt { get; set; }
}
