/*
 * Holds the remote service name, module name and route prefix as constants.
 */
namespace Melvelin.LicenseManagement.LMS;

public class LMSRemoteServiceConsts
{
    public const string RemoteServiceName = "LMS";
    public const string ModuleName = "lms";
    public const string RootPrefix = "api";
}
