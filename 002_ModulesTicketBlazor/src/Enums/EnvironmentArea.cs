/*
 * Numbers four environment areas from zero; the trailing comma adds no member.
 */
namespace Modules.Ticket.Blazor.Enums;

public enum EnvironmentArea
{
    Customer = 0,
    Lock = 1,
    Database = 2,
    Note = 3,
}
