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
        // returns false. A null or empty collection returns true; NotEmpty reports it.
        return items is null || items.Count == items.Select(item => item.ItemEnumerationId).Distinct().Count();
    }

    public static bool HasValidItemTypes(this ICollection<DatabaseInfoPermissionItemDto> items)
    {
        // Rejects any numeric value cast into the enum that has no named member. A null or empty
        // collection passes.
        return items is null || items.All(item => Enum.IsDefined(item.ItemEnumerationId));
    }

    // LockInfoPermissionItem
    
    public static bool ContainsItemsOfUniqueTypes(this ICollection<LockInfoPermissionItemDto> items)
    {
        // Same uniqueness rule as the database permission overload. For example, items typed 1, 2,
        // 2 give Count 3 and distinct 2, so this is false. A null collection passes.
        return items is null || items.Count == items.Select(item => item.ItemEnumerationId).Distinct().Count();
    }

    /// <summary>
    /// Undefined enum values, for example from raw JSON numbers, fail here. A null collection passes.
    /// </summary>
    public static bool HasValidItemTypes(this ICollection<LockInfoPermissionItemDto> items)
    {
        return items is null || items.All(item => Enum.IsDefined(item.ItemEnumerationId));
    }
}
