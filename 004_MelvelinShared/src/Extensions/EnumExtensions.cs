using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Melvelin.Shared.Extensions;

public static class EnumExtensions
{
    /// <summary>
    /// The member's [Display(Name)], or its own name when it has none.
    /// </summary>
    public static string GetDisplayName(this Enum value)
    {
        var member = value.GetType().GetField(value.ToString());
        return member?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? value.ToString();
    }

    /// <summary>
    /// The member's [Description], or its own name when it has none.
    /// </summary>
    public static string GetDescription(this Enum value)
    {
        var member = value.GetType().GetField(value.ToString());
        return member?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
