using Melvelin.Shared.Extensions;

namespace Modules.Ticket.Ticket;

public static class EnumHelper
{
    /// <summary>
    /// An enum value's [Description], else its name.
    /// </summary>
    public static string GetDescription<T>(T value) where T : Enum
    {
        return value.GetDescription();
    }
}
