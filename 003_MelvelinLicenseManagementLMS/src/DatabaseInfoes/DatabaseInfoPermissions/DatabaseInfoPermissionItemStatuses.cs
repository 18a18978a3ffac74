namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions;

/// <summary>
/// The values mirror the ids of enumeration rows; no code names a member, and 0 (an omitted value) is none.
/// </summary>
public enum DatabaseInfoPermissionItemStatuses
{
    Ticketing = 1,
    Orders = 2
}
