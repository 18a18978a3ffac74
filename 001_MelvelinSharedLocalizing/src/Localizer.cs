/*
 * Holds the program's user-visible text as a tree of static properties. The tree is grouped first
 * by area (Auth, Global, Gnr, LicenseManagement, Ord) and then by kind (Labels, Buttons, Messages,
 * Notifications). Every property starts as null behind a null-forgiving initializer, and nothing
 * here assigns a value, so readers get null until other code fills the tree. Most setters are
 * internal, which limits assignment to this assembly or to one it grants InternalsVisibleTo. Texts
 * that need runtime data are Func delegates that take strings and return the finished sentence.
 * Because every member is static, each value is shared by every reader in the process.
 */
using System;
using System.ComponentModel.DataAnnotations;

// ReSharper disable MemberHidesStaticFromOuterClassWarning
// ReSharper disable NotAccessedField.Local
// ReSharper disable once ClassNeverInstantiated.Global

// ReSharper disable StringLiteralTypo
// ReSharper disable ArrangeObjectCreationWhenTypeEvident

namespace Melvelin.Shared.Localizing;

// ReSharper disable InconsistentNaming
// ReSharper disable IdentifierTypo
// ReSharper disable StringLiteralTypo

public static class Localizer
{
    /// <summary>
    /// Strings for the authentication and account area. Its Labels, Buttons and Messages are
    /// separate static classes, so a property here and one with the same short name under Global or
    /// Ord are distinct values. Each must be assigned on its own.
    /// </summary>
    public static class Auth
    {
        /// <summary>
        /// Field captions for the auth forms. Every getter returns whatever was last assigned, so
        /// changing a value changes it for all screens at once.
        /// </summary>
        public static class Labels
        {
            /// <summary>
            /// The null! initializer only silences nullable-reference warnings and stores null.
            /// Code that reads this, or any sibling, before assignment gets a null string, which
            /// renders as empty text or throws if a method is called on it.
            /// </summary>
            public static string UserName { get; internal set; } = null!;
            public static string Tenant { get; internal set; } = null!;
            public static string Branch { get; internal set; } = null!;
            public static string Password { get; internal set; } = null!;
            /// <summary>
            /// Separate from Global.Labels.NationalCode and Ord.Labels.NationalCode. Assigning one
            /// of them leaves the others null.
            /// </summary>
            public static string NationalCode { get; internal set; } = null!;
            public static string PhoneNumber { get; internal set; } = null!;
            /// <summary>
            /// A label, while Auth.Messages holds the related validation texts. Both must be filled
            /// for a complete password-change form.
            /// </summary>
            public static string ChangePassword { get; internal set; } = null!;
            public static string PreviousPassword { get; internal set; } = null!;
            public static string NewPassword { get; internal set; } = null!;
            public static string RepeatNewPassword { get; internal set; } = null!;
            public static string SignOut { get; internal set; } = null!;
            public static string Account { get; internal set; } = null!;
            public static string AboutUs { get; internal set; } = null!;
            public static string FirstName { get; internal set; } = null!;
            public static string LastName { get; internal set; } = null!;
            public static string FullName { get; internal set; } = null!;
            public static string SignUp { get; internal set; } = null!;
            public static string FillInForm { get; internal set; } = null!;
            public static string AccountCreationSteps { get; internal set; } = null!;
            public static string OperatingCategory { get; internal set; } = null!;
            public static string OperatingCategoryType { get; internal set; } = null!;
            public static string OrganizationName { get; internal set; } = null!;
            public static string RegistrantName { get; internal set; } = null!;
            /// <summary>
            /// AddressTitle, City and Address here are independent of Global.Labels.City,
            /// Global.Labels.Address and the Ord.Labels versions.
            /// </summary>
            public static string AddressTitle { get; internal set; } = null!;
            public static string City { get; internal set; } = null!;
            public static string Address { get; internal set; } = null!;
            /// <summary>
            /// Shares its short name with Global.Labels.Code and Gnr.Labels.Code. Only the
            /// enclosing class path tells them apart, and each is set separately.
            /// </summary>
            public static string Code { get; internal set; } = null!;
        }

        /// <summary>
        /// Only two entries. Auth.Buttons.Submit is its own property, apart from
        /// Global.Buttons.Submit, so setting one does not fill the other.
        /// </summary>
        public static class Buttons
        {
            public static string Resend { get; internal set; } = null!;
            public static string Submit { get; internal set; } = null!;
        }

        /// <summary>
        /// Validation and error texts for the auth area. Most are plain strings, while
        /// UnhandledSqlError and PasswordMinLength are delegates that need arguments before they
        /// produce text.
        /// </summary>
        public static class Messages
        {
            public static string ConfirmSignOut { get; internal set; } = null!;
            public static string ContactSupport { get; internal set; } = null!;
            /// <summary>
            /// A distinct property from NewPasswordIsSameAsOldPassword further down. Each holds its
            /// own value and is assigned on its own.
            /// </summary>
            public static string NewAndOldPasswordsAreTheSame { get; internal set; } = null!;
            public static string NewPasswordIsRequired { get; internal set; } = null!;
            public static string PasswordsAreNotMatched { get; internal set; } = null!;
            public static string UserNotFound { get; internal set; } = null!;
            public static string UserOrPasswordIncorrect { get; internal set; } = null!;
            public static string IncorrectPassword { get; internal set; } = null!;
            public static string NewPasswordIsSameAsOldPassword { get; internal set; } = null!;
            public static string DuplicateUsername { get; internal set; } = null!;
            public static string DuplicateFullName { get; internal set; } = null!;
            /// <summary>
            /// A delegate rather than a string. The caller passes two strings and gets back the
            /// composed message. The order and meaning of the two arguments are set by whatever
            /// function is assigned, not by this declaration. Invoking it while it still holds null
            /// throws NullReferenceException instead of returning text.
            /// </summary>
            public static Func<string, string, string> UnhandledSqlError { get; internal set; } = null!;
            public static string PasswordIsRequired { get; internal set; } = null!;
            public static string UsernameIsRequired { get; internal set; } = null!;
            /// <summary>
            /// Takes a single string, so a numeric minimum must be turned into text first, for
            /// example PasswordMinLength("8") or PasswordMinLength(8.ToString()). Like every
            /// delegate here, calling it before assignment throws NullReferenceException.
            /// </summary>
            public static Func<string, string> PasswordMinLength { get; internal set; } = null!;
            /// <summary>
            /// FirstNameIsRequired, LastNameIsRequired and FirstNameOrLastNameIsRequired are three
            /// independent strings. Filling the combined one does not supply the single-field ones.
            /// </summary>
            public static string FirstNameIsRequired { get; internal set; } = null!;
            public static string LastNameIsRequired { get; internal set; } = null!;
            public static string FirstNameOrLastNameIsRequired { get; internal set; } = null!;
            public static string NationalCodeIsRequired { get; internal set; } = null!;
            public static string InvalidNationalCode { get; internal set; } = null!;
            public static string InvalidMobile { get; internal set; } = null!;
            public static string UserIdIsRequired { get; internal set; } = null!;
            public static string InvalidEmail { get; internal set; } = null!;
            public static string LoginRequired { get; internal set; } = null!;
            public static string RoleIdIsRequired { get; internal set; } = null!;
            public static string RoleTitleIsRequired { get; internal set; } = null!;
            public static string RoleTitleEnIsRequired { get; internal set; } = null!;
            public static string RoleNotFound { get; internal set; } = null!;
            public static string InvalidOtp { get; internal set; } = null!;
            public static string InvalidOtpFormat { get; internal set; } = null!;
            public static string InvalidUserBranch { get; internal set; } = null!;
            /// <summary>
            /// Last auth message. Like the others it stays null unless assigned, so a caller that
            /// shows it unchecked may show empty text.
            /// </summary>
            public static string DeleteUserIsDisabled { get; internal set; } = null!;
        }
    }

    /// <summary>
    /// Strings shared across areas: generic buttons, captions, messages and notifications. Several
    /// names also appear under Auth, Gnr or Ord, and those are separate storage.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Generic action captions. Global.Buttons.Delete is independent of Ord.Buttons.Delete, and
        /// Submit is independent of Auth.Buttons.Submit.
        /// </summary>
        public static class Buttons
        {
            public static string Save { get; internal set; } = null!;
            public static string Delete { get; internal set; } = null!;
            public static string Cancel { get; internal set; } = null!;
            public static string FilterOn { get; internal set; } = null!;
            public static string Edit { get; internal set; } = null!;
            public static string Exit { get; internal set; } = null!;
            public static string Return { get; internal set; } = null!;
            public static string ReturnAndCancel { get; internal set; } = null!;
            public static string Submit { get; internal set; } = null!;
            public static string SubmitContinue { get; internal set; } = null!;
            public static string SubmitChange { get; internal set; } = null!;
            /// <summary>
            /// EditButton and Edit are two properties, each assigned on its own.
            /// </summary>
            public static string EditButton { get; internal set; } = null!;
            public static string Continue { get; internal set; } = null!;
            public static string RejectRequest { get; internal set; } = null!;
            /// <summary>
            /// Separate from Global.Labels.ApproveRequest below, even though the two share a name
            /// in sibling classes.
            /// </summary>
            public static string ApproveRequest { get; internal set; } = null!;
            public static string ViewDetails { get; internal set; } = null!;
            public static string Login { get; internal set; } = null!;
            public static string Confirm { get; internal set; } = null!;
            public static string ChangePicture { get; internal set; } = null!;
            public static string RemovePicture { get; internal set; } = null!;
            /// <summary>
            /// Last generic button. A value set here does not flow into any area-specific Buttons
            /// class.
            /// </summary>
            public static string ChangeRequest { get; internal set; } = null!;
        }

        /// <summary>
        /// Generic captions used across screens. Name, Family, City, Address and Code repeat names
        /// found in other areas, but each is stored separately.
        /// </summary>
        public static class Labels
        {
            public static string FollowUsOnSocials { get; internal set; } = null!;
            public static string PageNotFound { get; internal set; } = null!;
            public static string DefaultFilter { get; internal set; } = null!;
            public static string SearchTerm { get; internal set; } = null!;
            public static string Title { get; internal set; } = null!;
            public static string FromDate { get; internal set; } = null!;
            public static string ToDate { get; internal set; } = null!;
            /// <summary>
            /// LastWeek, LastMonth, LastThreeMonths and LastYear are display texts only. Nothing
            /// here computes a date range from them.
            /// </summary>
            public static string LastWeek { get; internal set; } = null!;
            public static string LastMonth { get; internal set; } = null!;
            public static string LastThreeMonths { get; internal set; } = null!;
            public static string LastYear { get; internal set; } = null!;
            public static string MelvelinWebSite { get; internal set; } = null!;
            public static string ConstactUs { get; internal set; } = null!;
            public static string Telephone { get; internal set; } = null!;
            public static string CopyRight { get; internal set; } = null!;
            public static string Name { get; internal set; } = null!;
            public static string Family { get; internal set; } = null!;
            public static string PostalCode { get; internal set; } = null!;
            public static string RejectMessage { get; internal set; } = null!;
            public static string ApproveRequest { get; internal set; } = null!;
            public static string Description { get; internal set; } = null!;
            public static string Details { get; internal set; } = null!;
            public static string NationalCode { get; internal set; } = null!;
            public static string Code { get; internal set; } = null!;
            public static string Actions { get; internal set; } = null!;
            public static string City { get; internal set; } = null!;
            public static string UserBranches { get; internal set; } = null!;
            public static string Zone { get; internal set; } = null!;
            /// <summary>
            /// Actual and NotActual form a pair, as do Active and InActive below. Each of the four
            /// strings is assigned on its own.
            /// </summary>
            public static string Actual { get; internal set; } = null!;
            public static string NotActual { get; internal set; } = null!;
            public static string EconomicalNumber { get; internal set; } = null!;
            public static string Customer { get; internal set; } = null!;
            public static string CustomerName { get; internal set; } = null!;
            public static string CellPhoneNumber { get; internal set; } = null!;
            public static string RegisterationDate { get; internal set; } = null!;
            public static string LatestStatus { get; internal set; } = null!;
            public static string Status { get; internal set; } = null!;
            public static string Naturality { get; internal set; } = null!;
            public static string Address { get; internal set; } = null!;
            /// <summary>
            /// A caption for a row-number column. The numbers themselves come from whichever code
            /// draws the list.
            /// </summary>
            public static string Row { get; internal set; } = null!;
            public static string SearchInList { get; internal set; } = null!;
            public static string EditInfo { get; internal set; } = null!;
            public static string ChangeCustomerCategory { get; internal set; } = null!;
            public static string Active { get; internal set; } = null!;
            public static string InActive { get; internal set; } = null!;
            /// <summary>
            /// Global.Labels.Type and Ord.Labels.Type are independent properties.
            /// </summary>
            public static string Type { get; internal set; } = null!;
        }

        /// <summary>
        /// Shared messages. Five of them are delegates that build text from string arguments, and
        /// the rest are fixed strings.
        /// </summary>
        public static class Messages
        {
            /// <summary>
            /// Takes one string and returns the placeholder text. The argument can itself be a
            /// localized value, for example DropDownPlaceholder(Global.Labels.City). The result
            /// then depends on both properties having been assigned.
            /// </summary>
            public static Func<string, string> DropDownPlaceholder { get; internal set; } = null!;
            /// <summary>
            /// Same shape as DropDownPlaceholder: one string in, one string out. It throws
            /// NullReferenceException if invoked before assignment.
            /// </summary>
            public static Func<string, string> DropDownModalTitle { get; internal set; } = null!;
            public static string AboutUs { get; internal set; } = null!;
            /// <summary>
            /// Builds a required-field message from one string. InvalidRequired below is a separate
            /// fixed string that takes no argument.
            /// </summary>
            public static Func<string, string> Required { get; internal set; } = null!;
            public static Func<string, string> Invalid { get; internal set; } = null!;
            /// <summary>
            /// Takes two strings. A caller might pass a field caption and a length written as text,
            /// such as ("Password", "8"). The expected order is fixed by the assigned function, so
            /// callers and the assignment must agree.
            /// </summary>
            public static Func<string, string, string> InvalidMinimumLength { get; internal set; } = null!;
            /// <summary>
            /// The maximum-length counterpart. It has the same two-string shape and the same need
            /// for both sides to agree on argument order.
            /// </summary>
            public static Func<string, string, string> InvalidMaximumLength { get; internal set; } = null!;
            public static string InvalidRequired { get; internal set; } = null!;
            public static string SearchIsRequired { get; internal set; } = null!;
            public static string DateFormatIsNotTrue { get; internal set; } = null!;
            public static string LoadingData { get; internal set; } = null!;
            public static string ServiceUnavailable { get; internal set; } = null!;
            public static string ItemNotFound { get; internal set; } = null!;
            public static string InsufficientPermission { get; internal set; } = null!;
            public static string DatabaseRelationsViolated { get; internal set; } = null!;
            public static string ByChangeCustomerCategory { get; internal set; } = null!;
            public static string InternalServerError { get; internal set; } = null!;
            public static string ThisFeatureIsDisabled { get; internal set; } = null!;
            public static string SMSServiceIsNotAvailable { get; internal set; } = null!;
            /// <summary>
            /// Last shared message. It is a fixed string with no argument.
            /// </summary>
            public static string NoUserBranches { get; internal set; } = null!;
        }

        /// <summary>
        /// Outcome texts for save, edit and delete actions, each paired as Success and Failed.
        /// Every one of them is an independent fixed string.
        /// </summary>
        public static class Notifications
        {
            public static string DeleteSuccess { get; internal set; } = null!;
            public static string DeleteFailed { get; internal set; } = null!;
            public static string SaveSuccess { get; internal set; } = null!;
            public static string SaveFailed { get; internal set; } = null!;
            public static string EditSuccess { get; internal set; } = null!;
            public static string EditFailed { get; internal set; } = null!;
            public static string InValidLoginError { get; internal set; } = null!;
            public static string InValidFieldError { get; internal set; } = null!;
            public static string UnableToDeletePrefactoredOrder { get; internal set; } = null!;
            public static string NoProductSelected { get; internal set; } = null!;
            /// <summary>
            /// Last shared notification. Like its siblings it reads as null until assigned.
            /// </summary>
            public static string NoSavedAddress { get; internal set; } = null!;
        }
    }

    /// <summary>
    /// Strings for this area, in Labels, Messages and Notifications only, with no Buttons class.
    /// </summary>
    public static class Gnr
    {
        /// <summary>
        /// Captions for this area. Code and CustomerCode are separate properties, and Code is also
        /// independent of Auth.Labels.Code and Global.Labels.Code.
        /// </summary>
        public static class Labels
        {
            public static string CustomerCategorized { get; internal set; } = null!;
            public static string HonoraryTitle { get; internal set; } = null!;
            public static string Attachments { get; internal set; } = null!;
            public static string SmallHistory { get; internal set; } = null!;
            public static string RegistrationRequests { get; internal set; } = null!;
            public static string ReasonRejectRequest { get; internal set; } = null!;
            public static string FinalConsumer { get; internal set; } = null!;
            public static string DescriptionCode { get; internal set; } = null!;
            public static string DescriptionTitle { get; internal set; } = null!;
            public static string CustomerType { get; internal set; } = null!;
            public static string ContactNumber { get; internal set; } = null!;
            public static string PriceAnnouncementGroup { get; internal set; } = null!;
            public static string CustomerGroup { get; internal set; } = null!;
            public static string AddressType { get; internal set; } = null!;
            public static string NewDetailAccountDefinition { get; internal set; } = null!;
            public static string NewDetailAccount { get; internal set; } = null!;
            public static string SubmitCustomer { get; internal set; } = null!;
            public static string AddedValueStatus { get; internal set; } = null!;
            public static string SelectDetailAccount { get; internal set; } = null!;
            public static string SelectCustomerBranches { get; internal set; } = null!;
            /// <summary>
            /// BranchSelected, SelectingBranch and BranchName are three separate strings, each
            /// filled on its own.
            /// </summary>
            public static string BranchSelected { get; internal set; } = null!;
            public static string SelectingBranch { get; internal set; } = null!;
            public static string BranchName { get; internal set; } = null!;
            public static string Code { get; internal set; } = null!;
            public static string Warehouse { get; internal set; } = null!;
            public static string SaleModel { get; internal set; } = null!;
            public static string User { get; internal set; } = null!;
            public static string SaleModelList { get; internal set; } = null!;
            public static string OutOfStock { get; internal set; } = null!;
            public static string CustomerCode { get; internal set; } = null!;
        }

        /// <summary>
        /// Messages for this area, all fixed strings with no delegate. Any detail a message needs
        /// has to be joined on by the caller.
        /// </summary>
        public static class Messages
        {
            public static string VendorMustHaveAtLeastOneBranch { get; internal set; } = null!;
            public static string DetailAccountCodeNotInRange { get; internal set; } = null!;
            public static string DetailAccountCustomerCodeIsExist { get; internal set; } = null!;
            public static string DuplicatedDetailAccountName { get; internal set; } = null!;
            public static string OrganizationNameIsRequired { get; internal set; } = null!;
            public static string UserCorrelationTypeIsRequired { get; internal set; } = null!;
            public static string ItemAddedToCart { get; internal set; } = null!;
            public static string NoVendorFoundForTheUser { get; internal set; } = null!;
            public static string RequestedQuantityExceedsStock { get; internal set; } = null!;
            public static string RequestStatusIsCurrentlyApproved { get; internal set; } = null!;
            public static string RequestCannotBeEditedIfApproved { get; internal set; } = null!;
            public static string RequestCannotBeRejectedIfApproved { get; internal set; } = null!;
            public static string RequestStatusRejected { get; internal set; } = null!;
            /// <summary>
            /// A fixed string, so a count such as one cannot be built into it here.
            /// </summary>
            public static string AtLeastOne { get; internal set; } = null!;
        }

        /// <summary>
        /// Two outcome texts for requests. They are apart from the Notifications class under
        /// Global.
        /// </summary>
        public static class Notifications
        {
            public static string RejectedRequest { get; internal set; } = null!;
            public static string AcceptedRequest { get; internal set; } = null!;
        }
    }

    /// <summary>
    /// Holds only a Messages class, mixing fixed strings with four single-argument delegates.
    /// </summary>
    public static class LicenseManagement
    {
        /// <summary>
        /// Validation and conflict texts. DbException, InvalidValueForEnum, LockHasNoPermissions
        /// and DatabaseHasNoPermissions are delegates, and all other entries are plain strings.
        /// </summary>
        public static class Messages
        {
            public static string DuplicateInvoiceNumber { get; set; } = null!;
            public static string LockInfoNumberIsDuplicate { get; internal set; } = null!;
            public static string LockInfoSerialIsDuplicate { get; internal set; } = null!;
            public static string LockInfoNumberRangeIsFilled { get; internal set; } = null!;
            public static string LockInfoSerialCanNotBeEmpty { get; internal set; } = null!;
            public static string CustomerIdCanNotBeEmpty { get; internal set; } = null!;
            public static string LockIdCanNotBeEmpty { get; internal set; } = null!;
            public static string CustomerTitleCanNotBeEmpty { get; internal set; } = null!;
            public static string CustomerTitleIsDuplicate { get; internal set; } = null!;
            /// <summary>
            /// Takes one string and returns the message. Invoking it while it still holds null
            /// throws NullReferenceException.
            /// </summary>
            public static Func<string, string> DbException { get; internal set; } = null!;
            public static string DeviceIdCanNotBeEmpty { get; internal set; } = null!;
            public static string DatabaseOwnerTitleCanNotBeEmpty { get; internal set; } = null!;
            public static string DuplicateOwnerTitle { get; internal set; } = null!;
            public static string OneOrMoreDuplicateOwnerTitle { get; internal set; } = null!;
            public static string QuantityMustBeNonZeroPositive { get; internal set; } = null!;
            /// <summary>
            /// Takes the value as a string, so an enum value has to be converted first, for example
            /// with value.ToString(). Its Display name could also be passed instead.
            /// </summary>
            public static Func<string, string> InvalidValueForEnum { get; internal set; } = null!;
            public static string PermissionItemsCanNotBeEmpty { get; internal set; } = null!;
            public static string PermissionItemsContainsItemsOfTheSameType { get; internal set; } = null!;
            public static string InvalidPermissionItemType { get; internal set; } = null!;
            public static string AtLeastOnePermissionMustRemainAfterDeletion { get; internal set; } = null!;
            public static string LockIsAlreadyAssignedToAnotherCustomer { get; internal set; } = null!;
            public static string DescriptionCanNotBeEmpty { get; internal set; } = null!;
            public static string CustomerHasNoLicense { get; internal set; } = null!;
            public static string InvalidValidityDateRange { get; internal set; } = null!;
            public static string DatabaseIsAlreadyAssignedToAnotherLock { get; internal set; } = null!;
            public static string LockIsNotEditable { get; internal set; } = null!;
            public static string CustomerHasNoActiveLocks { get; internal set; } = null!;
            public static string CustomerHasNoDevices { get; internal set; } = null!;
            /// <summary>
            /// One string in, one string out, so the caller supplies the varying part. It throws
            /// NullReferenceException if invoked before assignment.
            /// </summary>
            public static Func<string, string> LockHasNoPermissions { get; internal set; } = null!;
            public static string NoDatabaseAssignedToAnActiveLock { get; internal set; } = null!;
            /// <summary>
            /// Same single-string delegate shape as LockHasNoPermissions, and both must be assigned
            /// separately.
            /// </summary>
            public static Func<string, string> DatabaseHasNoPermissions { get; internal set; } = null!;
            public static string CustomerIsNotVerified { get; internal set; } = null!;
            public static string CustomerIsVerified { get; internal set; } = null!;
            public static string CustomerHasInternalLock { get; internal set; } = null!;
            public static string LockHasPermissions { get; internal set; } = null!;
            /// <summary>
            /// Last license message, a fixed string.
            /// </summary>
            public static string LockHasDatabaseAssigned { get; internal set; } = null!;
        }
    }

    /// <summary>
    /// Strings for this area, grouped into Buttons, Labels, Messages and Notifications like Global.
    /// </summary>
    public static class Ord
    {
        /// <summary>
        /// Ord.Buttons.Delete is independent of Global.Buttons.Delete, so each must be filled.
        /// </summary>
        public static class Buttons
        {
            public static string AddProduct { get; internal set; } = null!;
            public static string CancelOrder { get; internal set; } = null!;
            public static string CancelEditOrder { get; internal set; } = null!;
            public static string Delete { get; internal set; } = null!;
            public static string CreateNewOrder { get; internal set; } = null!;
        }

        /// <summary>
        /// The largest caption group. It also holds sentence-like texts such as
        /// ExpireDateCannotBeLessThanOrderDate, which are still plain strings with no arguments.
        /// </summary>
        public static class Labels
        {
            public static string BasketItemTitle { get; internal set; } = null!;
            public static string BasketItemSpecifications { get; internal set; } = null!;
            public static string BasketItemCount { get; internal set; } = null!;
            public static string BasketItemOperation { get; internal set; } = null!;
            public static string BasketItemPriceItem { get; internal set; } = null!;
            public static string OrderDate { get; internal set; } = null!;
            public static string ExpireDate { get; internal set; } = null!;
            public static string ExpireDateCannotBeLessThanOrderDate { get; internal set; } = null!;
            public static string Sundry { get; internal set; } = null!;
            public static string Type { get; internal set; } = null!;
            public static string NotLegalCustomer { get; internal set; } = null!;
            public static string LegalCustomer { get; internal set; } = null!;
            public static string TitleCustomer { get; internal set; } = null!;
            public static string PhoneNumber { get; internal set; } = null!;
            public static string EconomicalNumber { get; internal set; } = null!;
            public static string Customer { get; internal set; } = null!;
            public static string DetailCode { get; internal set; } = null!;
            public static string NationalCode { get; internal set; } = null!;
            public static string ButtonAddress { get; internal set; } = null!;
            public static string Address { get; internal set; } = null!;
            public static string Country { get; internal set; } = null!;
            public static string Province { get; internal set; } = null!;
            public static string City { get; internal set; } = null!;
            public static string Description { get; internal set; } = null!;
            public static string CustomerProfile { get; internal set; } = null!;
            public static string EditOrder { get; internal set; } = null!;
            public static string DetailOrder { get; internal set; } = null!;
            public static string Search { get; internal set; } = null!;
            public static string NotFound { get; internal set; } = null!;
            public static string List { get; internal set; } = null!;
            public static string BaseAmountShouldNotBeMoreThanUsableAmount { get; internal set; } = null!;
            public static string GoToOrdersList { get; internal set; } = null!;
            /// <summary>
            /// The OrderItemStatusItem entries and the OrderStatusItem entries below are display
            /// texts only. Nothing in this class links them to any status value.
            /// </summary>
            public static string OrderItemStatusItemTitle { get; internal set; } = null!;
            public static string OrderItemStatusItemSubmited { get; internal set; } = null!;
            public static string OrderItemStatusItemCreateOrder { get; internal set; } = null!;
            public static string OrderItemStatusItemCancelOrder { get; internal set; } = null!;
            public static string OrderStatusItemTitle { get; internal set; } = null!;
            public static string OrderStatusItemFull { get; internal set; } = null!;
            public static string OrderStatusItemSome { get; internal set; } = null!;
            public static string OrderStatusItemNothing { get; internal set; } = null!;
            /// <summary>
            /// The Price entries are captions. No amounts are calculated or formatted here.
            /// </summary>
            public static string PriceSum { get; internal set; } = null!;
            public static string Tax { get; internal set; } = null!;
            public static string PricePureSum { get; internal set; } = null!;
            public static string PriceTaxSum { get; internal set; } = null!;
            public static string PriceDiscount { get; internal set; } = null!;
            public static string PriceSumIncludeDiscount { get; internal set; } = null!;
            public static string PricePriceExcludeTax { get; internal set; } = null!;
            public static string PriceTax { get; internal set; } = null!;
            public static string PriceFinalPrice { get; internal set; } = null!;
            public static string PriceCurrency { get; internal set; } = null!;
            public static string ProductTitle { get; internal set; } = null!;
            public static string ProductAllCategory { get; internal set; } = null!;
            public static string ProductSearch { get; internal set; } = null!;
            public static string ProductUsableAmount { get; internal set; } = null!;
            /// <summary>
            /// The Wizard entries are captions for the order-creation steps. Their display order is
            /// decided by the screen that shows them, not by this class.
            /// </summary>
            public static string WizardCreateOrder { get; internal set; } = null!;
            public static string WizardOrderOf { get; internal set; } = null!;
            public static string WizardProductPicker { get; internal set; } = null!;
            public static string WizardCheckoutCart { get; internal set; } = null!;
            public static string WizardCheckoutConfirm { get; internal set; } = null!;
            public static string ProductInformation { get; internal set; } = null!;
            public static string ProductImages { get; internal set; } = null!;
            /// <summary>
            /// Last caption in this group, separate from Global.Labels.Address and
            /// Ord.Labels.Address.
            /// </summary>
            public static string CustomerAddress { get; internal set; } = null!;
        }

        /// <summary>
        /// Order messages, all fixed strings except DeleteOrder.
        /// </summary>
        public static class Messages
        {
            public static string CancelCreateOrder { get; internal set; } = null!;
            public static string CancelEditOrder { get; internal set; } = null!;
            /// <summary>
            /// Takes one string and returns the confirmation text. It throws NullReferenceException
            /// if called before something assigns it.
            /// </summary>
            public static Func<string, string> DeleteOrder { get; internal set; } = null!;
            public static string DeleteBasketItem { get; internal set; } = null!;
            public static string EmptyOrder { get; internal set; } = null!;
            public static string NotFound { get; internal set; } = null!;
            public static string ConfirmEditOrder { get; internal set; } = null!;
            public static string SubmitFinalOrder { get; internal set; } = null!;
            public static string ProductCountIsRequired { get; internal set; } = null!;
            public static string ProductUsableAmountIsRequired { get; internal set; } = null!;
            public static string SalesOrderWithoutItemNotAllowed { get; internal set; } = null!;
            /// <summary>
            /// Last order message, a fixed string.
            /// </summary>
            public static string OnlyOrdersOnCreatedStatusCanBeCancelled { get; internal set; } = null!;
        }

        /// <summary>
        /// A single entry. It is stored apart from the Notifications classes under Global and Gnr.
        /// </summary>
        public static class Notifications
        {
            /// <summary>
            /// Reads as null until assigned, like every other property in this tree.
            /// </summary>
            public static string BreakDeleteOrder { get; internal set; } = null!;
        }
    }
}
