/*
 * Holds the Persian display text for the ticketing UI, grouped by screen or entity into nested
 * static classes so markup can refer to labels like LableConstants.Users.Name. Every member is a
 * const string, so its value is copied into each referencing assembly at compile time and a
 * changed label needs those assemblies rebuilt.
 */
namespace Modules.Ticket.Blazor.Shared.Constants;
public static class LableConstants
{
    /// <summary>
    /// Labels for the user list and user form, including the password fields and permissions.
    /// </summary>
    public static class Users
    {
        public const string UserList = "لیست کاربران";
        public const string NewUser = "کاربر جدید";
        public const string UserName = "نام کاربری";
        public const string Name = "نام";
        public const string Family = "نام خانوادگی";
        public const string NationalCode = "کد ملی";
        public const string Email = "ایمیل";
        public const string Mobile = "شماره همراه";
        public const string Password = "پسوورد";
        public const string ConfirmPassword = "تایید پسورد";
        public const string OldPassword = "پسوورد قبلی";
        public const string Active = "وضعیت";
        public const string NameAndFamily = "نام و نام خانوادگی";
        public const string UserPermissions = "مجوزهای کاربر";
    }

    /// <summary>
    /// Kept separate from the Users constants, so changing one screen's wording leaves the other
    /// alone even where the text currently matches.
    /// </summary>
    public static class Login
    {
        public const string UserName = "نام کاربری";
        public const string Password = "کلمه عبور";
        public const string ConfirmPassword = "تکرار کلمه عبور";
    }

    /// <summary>
    /// Labels for the system, ticket and department base-information lists, their create titles,
    /// and the fields linking an item to an enumeration.
    /// </summary>
    public static class BaseInfo
    {
        public const string SystemBaseInfoList = "نوع سیستم";
        public const string TicketBaseInfoList = "نوع تیکت";
        public const string DepartmentBaseInfoList = "دپارتمان";
        public const string NewSystemBaseInfo = "نوع سیستم جدید";
        public const string NewTicketBaseInfo = "نوع تیکت جدید";
        public const string NewDepartmentBaseInfo = "دپارتمان جدید";
        public const string Title = "عنوان";
        public const string EnumId = "شماره دسته مرتبط";
        public const string Enumeration = "دسته ی مرتبط";
    }

    public static class Ticket
    {
        public const string TicketTitle = "عنوان تیکت";
        public const string OwnerName = "نام ارسال کننده تیکت";
        public const string Department = "دپارتمان";
        public const string TicketType = "نوع تیکت";
        public const string SysType = "نوع سیستم";
        public const string LicenseType = "انتخاب شرکت";
        /// <summary>
        /// License begins with a space, which carries into any output built from it.
        /// </summary>
        public const string License = " لایسنس";
        public const string Description = "توضیحات";
        public const string Atachment = "پیوست";
        public const string TaskNumber = "شماره تسک";
        public const string SupportName = "نام کارشناس";
        public const string TicketList = "لیست تیکت ها";
        public const string NewTicket = "تیکت جدید";
        public const string CreatedDate = "تاریخ ایجاد";
        public const string CompanyName = "نام شرکت";

    }
    
    /// <summary>
    /// Labels for the case detail view and its answer and referral actions.
    /// </summary>
    public static class Case
    {
        public const string CaseList = "جزئیات تیکت و پاسخ ها";
        public const string Answer = "پاسخ به مشتری";
        public const string Referral = "ارجاع به کارشناس";
    }
    
    /// <summary>
    /// Customer actions, including assigning locks and databases and issuing licences.
    /// </summary>
    public static class Customers
    {
        public const string Customer = "مشتری";
        public const string RemoveCustomer = "حذف مشتری";
        public const string EditCustomer = "ویرایش مشتری";
        public const string NewCustomer = "مشتری جدید";
        public const string LockAssignmentToCustomer = "تخصیص قفل به مشتری";
        public const string DatabaseAssignmentToLock = "تخصیص دیتابیس به قفل";
        public const string LicenceIssue = "صدور مجوز";
    }
    
    public static class Databases
    {
        public const string NewDatabase = "دیتابیس جدید";
        public const string LockAssignmentToDatabase = "تخصیص قفل به دیتابیس";
    }
    public static class Locks
    {
        public const string LockList = "لیست قفل\u200Cها";
        public const string NewLock = "قفل جدید";
        public const string EditLock = "ویرایش قفل";
    }

    /// <summary>
    /// Shared button captions and general words reused across screens.
    /// </summary>
    public static class Buttons
    {
        public const string Save = "ذخیره";
        public const string Close = "بستن";

    }
    
    public static class CommonWords
    {
        public const string Active = "فعال";
    }

}
