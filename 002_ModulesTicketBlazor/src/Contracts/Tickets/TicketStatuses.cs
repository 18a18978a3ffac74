using System.ComponentModel;

namespace Modules.Ticket.Tickets;

/// <summary>
/// A ticket's status. Several names stand for one value, as the screens name them differently
/// (filter list, badge, server contract).
/// </summary>
public enum TicketStatuses
{
    [Description("باز")] Open = 130001,
    [Description("باز")] ToDo = Open,

    [Description("در حال بررسی")] Pending = 130002,
    [Description("در حال بررسی")] InProgress = Pending,
    [Description("در حال بررسی")] WAIT_EXPERT = Pending,

    [Description("بسته شده")] Close = 130003,
    [Description("بسته شده")] CLOSED = Close,
    [Description("بسته شده")] Done = Close,

    [Description("ابطال شده")] Deactivated = 130005,
    [Description("ابطال شده")] CANCELLED = Deactivated,
    [Description("ابطال شده")] Canceled = Deactivated
}
