/*
 * Four severity levels numbered zero to three, with Success last rather than first.
 */
namespace Modules.Ticket.Blazor.Enums;

public enum SeverityType
{
    Info = 0,
    Warning = 1,
    Error = 2,
    Success = 3
}
