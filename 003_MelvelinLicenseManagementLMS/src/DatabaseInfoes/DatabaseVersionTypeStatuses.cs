namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes;

/// <summary>
/// The values mirror the ids of enumeration rows; no code names a member, and 0 (an omitted value) is none.
/// </summary>
public enum DatabaseVersionTypeStatuses
{
    Full = 1,
    Demo = 2
}
