/*
 * Display model for a customer header: each property carries its label through DisplayNameFa.
 * Every property except Id is a string, so values such as creator, modifier and licence state are
 * held as text ready to show, and AgentTitle and LicenceIssued may be null.
 */
using Modules.Ticket.Blazor.Shared;

namespace Modules.Ticket.Blazor.Models.Customer;

public class CustomerHeaderInfo
{
    [DisplayNameFa("شناسه")]
    public Guid Id { get; set; }

    [DisplayNameFa("آخرین ویرایش")]
    public string LastModifierTitle { get; set; }

    [DisplayNameFa("ایجاد مشتری")]
    public string CreatorTitle { get; set; }

    [DisplayNameFa("نام مشتری")]
    public string Title { get; set; }

    [DisplayNameFa("تلفن")]
    public string PhoneNumber { get; set; }

    [DisplayNameFa("عنوان نماینده")]
    public string? AgentTitle { get; set; }

    [DisplayNameFa("آدرس")]
    public string Address { get; set; }

    [DisplayNameFa("توضیحات")]
    public string Description { get; set; }

    [DisplayNameFa("صدور لایسنس")]
    public string? LicenceIssued { get; set; }
}
