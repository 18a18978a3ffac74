namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes;

/// <summary>
/// The values mirror the ids of enumeration rows; no code names a member, and 0 (an omitted value) is none.
/// </summary>
public enum DatabaseInfoStatuses
{
    Active = 1,
    Inactive = 2
}
