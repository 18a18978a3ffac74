using Melvelin.Shared.Extensions;

namespace Modules.Ticket.Ticket;

public static class EnumHelper
{
    /// <summary>
    /// An enum value's [Description]; any other value as its text.
    /// </summary>
    public static string GetDescription<T>(T value)
    {
        return value is Enum member ? member.GetDescription() : value?.ToString();
    }
}
