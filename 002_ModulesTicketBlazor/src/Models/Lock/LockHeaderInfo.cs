/*
 * Display model for a lock row, each property labelled through DisplayNameFa. Every value, dates
 * and type included, is a string, so any formatting happens before it is set.
 */
using Modules.Ticket.Blazor.Shared;

namespace Modules.Ticket.Blazor.Models.Lock;

public class LockHeaderInfo
{
    [DisplayNameFa("سریال")]
    public string Serial { get; set; }

    [DisplayNameFa("شماره قفل")]
    public string Number { get; set; }

    [DisplayNameFa("تاریخ ایجاد")]
    public string CreationTime { get; set; }

    [DisplayNameFa("تاریخ اعتبار")]
    public string ValidityDate { get; set; }

    [DisplayNameFa("نوع")]
    public string Type { get; set; } 

    [DisplayNameFa("توضیحات")]
    public string Description { get; set; }
}
