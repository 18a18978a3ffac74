/*
 * Two product tiers: Standard is zero and Enterprise is one.
 */
namespace Modules.Ticket.Blazor.Enums;

public enum ProductType
{
    Standard = 0,
    Enterprise = 1
}
