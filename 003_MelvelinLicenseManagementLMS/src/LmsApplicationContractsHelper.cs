using System;
using System.Collections.Generic;
using System.Linq;
using Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions;
using Melvelin.LicenseManagement.LMS.DatabaseInfoes;
using Melvelin.LicenseManagement.LMS.LockInfoes;

namespace Melvelin.LicenseManagement.LMS;

internal static class LmsApplicationContractsHelper
{
    // DatabaseInfoPermissionItem

    public static bool ContainsItemsOfUniqueTypes(this ICollection<DatabaseInfoPermissionItemDto> items)
    {
        // Two items with the same ItemEnumerationId shrink the distinct count below Count, so this
        // returns false. An empty collection returns true.
        return items.Count == items.Select(item => item.ItemEnumerationId).Distinct().Count();
    }

    public static bool HasValidItemTypes(this ICollection<DatabaseInfoPermissionItemDto> items)
    {
        // Rejects any numeric value cast into the enum that has no named member. An empty
        // collection passes.
        return items.All(item => Enum.IsDefined(item.ItemEnumerationId));
    }

    // LockInfoPermissionItem
    
    public static bool ContainsItemsOfUniqueTypes(this ICollection<LockInfoPermissionItemDto> items)
    {
        // Same uniqueness rule as the database permission overload. For example, items typed 1, 2,
        // 2 give Count 3 and distinct 2, so this is false.
        return items.Count == items.Select(item => item.ItemEnumerationId).Distinct().Count();
    }

    /// <summary>
    /// Undefined enum values, for example from raw JSON numbers, fail here.
    /// </summary>
    public static bool HasValidItemTypes(this ICollection<LockInfoPermissionItemDto> items)
    {
        return items.All(item => Enum.IsDefined(item.ItemEnumerationId));
    }
}
