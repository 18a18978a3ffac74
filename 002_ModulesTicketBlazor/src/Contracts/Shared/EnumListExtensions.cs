using Melvelin.Shared.Extensions;

namespace Modules.Ticket.Blazor.Shared;

/// <summary>
/// An enum value as a list entry.
/// </summary>
public class EnumItem
{
    public int Id { get; set; }
    public string Description { get; set; }
}

public static class EnumListExtensions
{
    /// <summary>
    /// Each distinct value of the enum type once, with its [Description].
    /// </summary>
    public static IEnumerable<EnumItem> GetEnumsAsList(this Type enumType)
    {
        return Enum.GetValues(enumType).Cast<Enum>().Distinct()
            .Select(value => new EnumItem { Id = Convert.ToInt32(value), Description = value.GetDescription() });
    }
}
