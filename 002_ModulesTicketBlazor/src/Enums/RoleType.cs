/*
 * Numbers four roles from zero, each carrying a Persian display label in its Description
 * attribute.
 */
using System.ComponentModel;

namespace Modules.Ticket.Blazor.Enums;

public enum RoleType
{
    [Description("مشتری")]
    Customer = 0,
    [Description("مدیر سیستم")]
    Admin = 1,
    [Description("پشتیبان")]
    Support = 2,
    [Description("مدیر پشتیبانی")]
    SupportManager = 3
}
