/*
 * Lists four corner positions with implicit values zero through three.
 */
namespace Modules.Ticket.Blazor.Enums;

public enum PositionType
{
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight
}
