using System.ComponentModel;

namespace Modules.Ticket.Cases;

/// <summary>
/// The status a case (one message of a ticket) carries.
/// </summary>
public enum CaseStatuses
{
    [Description("جدید")] New = 110001,
    [Description("پاسخ داده شده")] Reply = 110002,
    [Description("ارسال شده")] Send = 110003,
    [Description("ارجاع شده")] Reffered = 110004,
    [Description("اتمام توسط کارشناس")] DoneSupport = 110005,
    [Description("اتمام توسط مشتری")] DoneCustomer = 110006
}
