using System.ComponentModel;

namespace Modules.Ticket.BaseInfos;

/// <summary>
/// The kinds of base info (EnumId of a base info entry).
/// </summary>
public enum BaseInfoStatuses
{
    [Description("نوع سیستم")] SystemType = 100001,
    [Description("نوع تیکت")] TicketType = 100002,
    [Description("دپارتمان")] Department = 100003
}
