/*
 * Reply to the enc-dec request, holding a single Message string.
 */
namespace Melvelin.LicenseManagement.LMS.EncDec;

public class EncryptDecryptResponse
{
    public string Message{ get; set; }
}
