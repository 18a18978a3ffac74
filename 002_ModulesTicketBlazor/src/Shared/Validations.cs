/*
 * Persian validation messages for ticket and case forms, kept as const strings grouped by entity.
 */
namespace Modules.Ticket.Blazor.Shared;

public static class Validations
{
    public static class Ticket
    {
        public const string TicketTitle = "ورود عنوان تیکت الزامی می باشد";
        public const string OwnerName = "ورود نام ارسال کننده تیکت الزامی می باشد";
        /// <summary>
        /// License begins with a space, like the matching label in LableConstants.
        /// </summary>
        public const string License = " انتخاب لایسنس الزامی می باشد";
        public const string Status = "انتخاب وضعیت الزامی می باشد";
        public const string DepartmentBaseInfo = "انتخاب دپارتمان الزامی می باشد";
        public const string TypeBaseInfo = "انتخاب نوع تیکت الزامی می باشد";
        public const string SystemTypeBaseInfo = "انتخاب نوع سیستم الزامی می باشد";
        /// <summary>
        /// The 256 and 500 limits inside these messages are literal text, so they must be edited by
        /// hand to stay in line with whatever rules enforce those lengths.
        /// </summary>
        public const string TicketTitleLength = "عنوان تیکت نمی تواند بیشتر از 256 کاراکتر باشد";
        public const string DescriptionLength = "توضیحات نمی تواند بیشتر از 500 کاراکتر باشد";
        public const string OwnerNameLength = "نام ارسال کننده تیکت نمی تواند بیشتر از 256 کاراکتر باشد";
    }
    
    public static class Case
    {
        public const string RefrralUser= "ورود نام کارشناس الزامی می باشد";
        public const string Description = "ورود توضیحات الزامی می باشد";
    }

}
