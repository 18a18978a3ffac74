/*
 * Runs each LMS request validator on a request object and compares the exact, ordered list of
 * error messages it returns. Expected texts come from three sources: the localizer's message
 * properties (LM, A), FluentValidation's English default format built by Empty, or literals where
 * a validator uses fixed text. The row data lives in static properties. The language guarantees
 * that the static constructor has loaded English before any of them is read, so validators and
 * expected values see the same English texts. Each row breaks one field of an otherwise valid
 * request, so any extra message points at a different rule.
 */
using System.Globalization;
using FluentValidation;
using Melvelin.LicenseManagement.LMS.Customers;
using Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;
using Melvelin.LicenseManagement.LMS.Customers.Devices;
using Melvelin.LicenseManagement.LMS.Customers.LicenseHistories;
using Melvelin.LicenseManagement.LMS.DatabaseInfoes;
using Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions;
using Melvelin.LicenseManagement.LMS.Enumerations;
using Melvelin.LicenseManagement.LMS.LockInfoes;
using Melvelin.LicenseManagement.LMS.LockInfoes.LockInfoPermissions;
using Melvelin.LicenseManagement.LMS.Notes;
using Melvelin.LicenseManagement.LMS.Users;
using Melvelin.Shared.Localizing.Utilities;
using A = Melvelin.Shared.Localizing.Localizer.Auth.Messages;
using LM = Melvelin.Shared.Localizing.Localizer.LicenseManagement.Messages;

// The localizer is static global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melvelin.LicenseManagement.LMS.Tests;

public class ValidatorTests
{
    // Validators read the localizer's texts when built, so English is loaded before any row is built;
    // FluentValidation's own default messages are pinned to English too.
    static ValidatorTests()
    {
        LocalizerHelper.Initialize(Languages.English);
        ValidatorOptions.Global.LanguageManager.Culture = CultureInfo.GetCultureInfo("en");
    }

    /// <summary>
    /// A random non-empty id used wherever a row needs an id to pass its NotEmpty check, so that
    /// only the field under test can fail.
    /// </summary>
    static readonly Guid Id = Guid.NewGuid();

    /// <summary>
    /// Wraps the request in a ValidationContext&lt;object&gt; so that one helper serves any
    /// IValidator. The errors follow the order of the validator's rules, and rows compare arrays
    /// with Assert.Equal, which is order-sensitive.
    /// </summary>
    static string[] Messages(IValidator validator, object request) =>
        validator.Validate(new ValidationContext<object>(request)).Errors.Select(e => e.ErrorMessage).ToArray();

    /// <summary>
    /// Rebuilds FluentValidation's default NotEmpty text, which uses the property name split at its
    /// capitals: DatabaseInfoId, for example, appears as 'Database Info Id'.
    /// </summary>
    static string Empty(string property) => $"'{property}' must not be empty.";

    /// <summary>
    /// Mutates the request in place and returns the same instance, so a valid fixture can be broken
    /// in one field inside a collection initializer.
    /// </summary>
    static T With<T>(T request, Action<T> change)
    {
        change(request);
        return request;
    }

    /// <summary>
    /// Casts raw ints to the item enum, so rows can pass values the enum does not define, such as
    /// [9], and repeated types, such as [1, 1].
    /// </summary>
    static List<DatabaseInfoPermissionItemDto> DbItems(int[] types) =>
        types.Select(t => new DatabaseInfoPermissionItemDto { ItemEnumerationId = (DatabaseInfoPermissionItemStatuses)t }).ToList();

    static List<LockInfoPermissionItemDto> LockItems(int[] types) =>
        types.Select(t => new LockInfoPermissionItemDto { ItemEnumerationId = (LockInfoPermissionItemStatuses)t }).ToList();

    /// <summary>
    /// A request that passes validation, as its ValidRequests row shows. Each call returns a new
    /// instance because With mutates what it receives.
    /// </summary>
    static CreateDatabaseInfoRequest Database() => new()
    {
        OwnerTitle = "Main", StatusEnumerationId = DatabaseInfoStatuses.Active,
        VersionTypeEnumerationId = DatabaseVersionTypeStatuses.Full, DatabaseInfoPermissionItems = DbItems([1, 2])
    };

    /// <summary>
    /// UserRoles and UserResources keep their defaults here. The valid user row shows that these
    /// defaults satisfy their rules, while null does not.
    /// </summary>
    static LMSUpdateUserRequest User() => new() { UserName = "ali", Email = "ali@example.com", FirstName = "Ali" };

    /// <summary>
    /// Each request leaves its ids and titles at their defaults. The expected array lists every
    /// message in rule order, and an empty array marks a validator with no required field. Where a
    /// row does set a field (Status, Quantity, permission items), it does so only to keep that rule
    /// quiet.
    /// </summary>
    public static TheoryData<IValidator, object, string[]> RequiredIdsAndTitles => new()
    {
        { new CreateCustomerValidator(), new CreateCustomerRequest(), [LM.CustomerTitleCanNotBeEmpty] },
        { new UpdateCustomerValidator(), new UpdateCustomerRequest(), [LM.CustomerIdCanNotBeEmpty, LM.CustomerTitleCanNotBeEmpty] },
        { new DeleteCustomerValidator(), new DeleteCustomerRequest(), [LM.CustomerIdCanNotBeEmpty] },
        { new DownloadLicenseValidator(), new DownloadLicenseRequest(), [LM.CustomerIdCanNotBeEmpty] },
        { new IssueLicenseValidator(), new IssueLicenseRequest(), [LM.CustomerIdCanNotBeEmpty] },
        { new ChangeCustomerStatusRequestValidator(), new ChangeCustomerStatusRequest { Status = CustomerStatuses.Active }, [LM.CustomerIdCanNotBeEmpty] },
        { new CreateAuthorizedAgentLockValidator(), new CreateAuthorizedAgentLockRequest(), [LM.CustomerIdCanNotBeEmpty, LM.LockIdCanNotBeEmpty] },
        { new DeleteAuthorizedAgentLockValidator(), new DeleteAuthorizedAgentLockRequest(), [LM.LockIdCanNotBeEmpty] },
        { new GetAuthorizedAgentLocksValidator(), new GetAuthorizedAgentLocksRequest(), [LM.CustomerIdCanNotBeEmpty] },
        { new CreateDeviceValidator(), new CreateDeviceRequest(), [LM.CustomerIdCanNotBeEmpty, LM.DeviceIdCanNotBeEmpty] },
        { new DeleteDeviceValidator(), new DeleteDeviceRequest(), [LM.DeviceIdCanNotBeEmpty] },
        { new CreateLicenseHistoryValidator(), new CreateLicenseHistoryRequest(), [] },
        { new DeleteLicenseHistoryValidator(), new DeleteLicenseHistoryRequest(), [Empty("Id")] },
        { new CreateDatabaseInfoValidator(), With(Database(), r => r.OwnerTitle = null), [LM.DatabaseOwnerTitleCanNotBeEmpty] },
        { new UpdateDatabaseInfoValidator(), new UpdateDatabaseInfoRequest(), [Empty("Id")] },
        { new DeleteDatabaseInfoValidator(), new DeleteDatabaseInfoRequest(), [Empty("Id")] },
        { new DuplicateDatabaseInfoValidator(), new DuplicateDatabaseInfoRequest { Quantity = 1 }, [LM.DatabaseOwnerTitleCanNotBeEmpty] },
        { new CreateDatabaseInfoPermissionValidator(), new CreateDatabaseInfoPermissionRequest { DatabaseInfoPermissionItems = DbItems([1]) }, [Empty("Database Info Id")] },
        { new UpdateDatabaseInfoPermissionValidator(), new UpdateDatabaseInfoPermissionRequest(), [Empty("Id")] },
        { new DeleteDatabaseInfoPermissionValidator(), new DeleteDatabaseInfoPermissionRequest(), [Empty("Id")] },
        { new CreateEnumerationValidator(), new CreateEnumerationRequest(), [] },
        { new UpdateEnumerationValidator(), new UpdateEnumerationRequest(), [Empty("Id")] },
        { new DeleteEnumerationValidator(), new DeleteEnumerationRequest(), ["Id is required."] },
        { new CreateLockInfoValidator(), new CreateLockInfoRequest(), [LM.LockInfoSerialCanNotBeEmpty] },
        { new UpdateLockInfoValidator(), new UpdateLockInfoRequest(), [Empty("Id")] },
        { new DeleteLockInfoValidator(), new DeleteLockInfoRequest(), [Empty("Id")] },
        { new ChangeLockInfoStatusValidator(), new ChangeLockInfoStatusRequest { StatusEnumerationId = LockInfoStatuses.Active }, [Empty("Id")] },
        { new AssignLockToCustomerValidator(), new AssignLockToCustomerRequest { LockInfoPermissionItems = LockItems([1]) }, [Empty("Lock Info Id"), LM.CustomerIdCanNotBeEmpty] },
        { new AssignDatabaseInfoesToLockInfoValidator(), new AssignDatabaseInfoesToLockInfoRequest(), [Empty("Lock Info Id"), "LockInfoId is required.", "DatabaseInfoIds is required."] },
        { new ExportValidator(), new ExportRequest(), [Empty("Lock Info Id")] },
        { new RemoveLockFromCustomerValidator(), new RemoveLockFromCustomerRequest(), [Empty("Lock Info Id")] },
        { new CreateLockInfoPermissionValidator(), new CreateLockInfoPermissionRequest { LockInfoPermissionItems = LockItems([1]) }, [Empty("Lock Info Id")] },
        { new UpdateLockInfoPermissionValidator(), new UpdateLockInfoPermissionRequest(), [Empty("Id")] },
        { new DeleteLockInfoPermissionValidator(), new DeleteLockInfoPermissionRequest(), ["Id is required."] },
        { new CreateNoteValidator(), new CreateNoteRequest(), [Empty("Customer Id"), LM.DescriptionCanNotBeEmpty] },
        { new UpdateNoteValidator(), new UpdateNoteRequest(), [Empty("Customer Id"), LM.DescriptionCanNotBeEmpty] },
        { new DeleteNoteValidator(), new DeleteNoteRequest(), [Empty("Id")] },
    };

    [Theory, MemberData(nameof(RequiredIdsAndTitles))]
    public void Empty_ids_and_titles_give_their_messages(IValidator validator, object request, string[] expected) =>
        Assert.Equal(expected, Messages(validator, request));

    /// <summary>
    /// Each row puts one status outside its enum and keeps every other field valid. The third value
    /// is the field label that the validator passes into the InvalidValueForEnum template.
    /// </summary>
    public static TheoryData<IValidator, object, string> StatusesOutsideTheirEnum => new()
    {
        { new ChangeLockInfoStatusValidator(), new ChangeLockInfoStatusRequest { Id = Id, StatusEnumerationId = (LockInfoStatuses)9 }, "وضعیت قفل" },
        { new CreateDatabaseInfoValidator(), With(Database(), r => r.StatusEnumerationId = 0), "وضعیت دیتابیس" },
        { new CreateDatabaseInfoValidator(), With(Database(), r => r.VersionTypeEnumerationId = (DatabaseVersionTypeStatuses)9), "نوع نسخه دیتابیس" },
    };

    [Theory, MemberData(nameof(StatusesOutsideTheirEnum))]
    public void Status_outside_its_enum_names_the_field(IValidator validator, object request, string field)
    {
        // Assert.Single both requires exactly one error and returns it.
        var message = Assert.Single(Messages(validator, request));
        Assert.Equal(LM.InvalidValueForEnum(field), message);
        // Equal compares the whole formatted text. Contains also catches a template that ignores
        // its argument, which Equal alone would miss because both sides would be formatted the
        // same way.
        Assert.Contains(field, message);
    }

    /// <summary>
    /// This validator uses a fixed literal instead of the enum template, so its text stays the same
    /// even though English is loaded.
    /// </summary>
    [Fact]
    public void Customer_status_outside_its_enum_gives_the_literal_message() =>
        Assert.Equal(["مقدار وضعیت ارسال شده نامعتبر است"],
            Messages(new ChangeCustomerStatusRequestValidator(), new ChangeCustomerStatusRequest { CustomerId = Id, Status = (CustomerStatuses)9 }));

    // Every validator of permission items, with: no item, an undefined item type, two items of one type.
    public static TheoryData<IValidator, object, string> PermissionItems()
    {
        (int[] Types, string Message)[] cases =
        [
            ([], LM.PermissionItemsCanNotBeEmpty),
            ([9], LM.InvalidPermissionItemType),
            ([1, 1], LM.PermissionItemsContainsItemsOfTheSameType),
        ];
        // Built in a method rather than an initializer so the three cases can be crossed with the
        // four validators, giving twelve rows.
        var data = new TheoryData<IValidator, object, string>();
        foreach (var (types, message) in cases)
        {
            // Every id is filled and the database row starts from Database(), so the items rule is
            // the only one left that can fail.
            data.Add(new CreateDatabaseInfoValidator(), With(Database(), r => r.DatabaseInfoPermissionItems = DbItems(types)), message);
            data.Add(new CreateDatabaseInfoPermissionValidator(), new CreateDatabaseInfoPermissionRequest { DatabaseInfoId = Id, DatabaseInfoPermissionItems = DbItems(types) }, message);
            data.Add(new CreateLockInfoPermissionValidator(), new CreateLockInfoPermissionRequest { LockInfoId = Id, LockInfoPermissionItems = LockItems(types) }, message);
            data.Add(new AssignLockToCustomerValidator(), new AssignLockToCustomerRequest { LockInfoId = Id, CustomerId = Id, LockInfoPermissionItems = LockItems(types) }, message);
        }
        return data;
    }

    /// <summary>
    /// Exactly one message per row: [1, 1] holds only defined types, and [9] has no duplicate, so
    /// the three item rules never fire together here.
    /// </summary>
    [Theory, MemberData(nameof(PermissionItems))]
    public void Permission_items_are_checked(IValidator validator, object request, string expected) =>
        Assert.Equal([expected], Messages(validator, request));

    /// <summary>
    /// Quantity 1 passes in ValidRequests, so this row fixes 0 as the first failing value.
    /// </summary>
    [Fact]
    public void Duplicating_needs_a_positive_quantity() =>
        Assert.Equal([LM.QuantityMustBeNonZeroPositive],
            Messages(new DuplicateDatabaseInfoValidator(), new DuplicateDatabaseInfoRequest { OwnerTitle = "Main", Quantity = 0 }));

    /// <summary>
    /// Each row breaks one field of User(). The length rows fix the bounds: 1 character fails the
    /// minimum of 2 and 101 fails the maximum of 100, both with FluentValidation's default English
    /// text. The last row shows that a first name of only whitespace counts as missing when the
    /// last name is null.
    /// </summary>
    public static TheoryData<LMSUpdateUserRequest, string> UserRules => new()
    {
        { With(User(), u => u.UserName = null), A.UsernameIsRequired },
        { With(User(), u => u.UserName = "a"), "The length of 'User Name' must be at least 2 characters. You entered 1 characters." },
        { With(User(), u => u.UserName = new string('a', 101)), "The length of 'User Name' must be 100 characters or fewer. You entered 101 characters." },
        { With(User(), u => u.Email = "ali.example.com"), A.InvalidEmail },
        { With(User(), u => u.UserRoles = null), Empty("User Roles") },
        { With(User(), u => u.UserResources = null), Empty("User Resources") },
        { With(User(), u => (u.FirstName, u.LastName) = (" ", null)), A.FirstNameOrLastNameIsRequired },
    };

    [Theory, MemberData(nameof(UserRules))]
    public void User_update_rules(LMSUpdateUserRequest request, string expected) =>
        Assert.Equal([expected], Messages(new LMSUpdateUserValidator(), request));

    /// <summary>
    /// Requests that must give no error at all. They pin edge cases that pass: an empty
    /// DatabaseInfoIds list, Quantity 1, two distinct item types, and a user with only a last name
    /// and no email.
    /// </summary>
    public static TheoryData<IValidator, object> ValidRequests => new()
    {
        { new CreateCustomerValidator(), new CreateCustomerRequest { Title = "Acme" } },
        { new CreateDatabaseInfoValidator(), Database() },
        { new DuplicateDatabaseInfoValidator(), new DuplicateDatabaseInfoRequest { OwnerTitle = "Main", Quantity = 1 } },
        { new AssignLockToCustomerValidator(), new AssignLockToCustomerRequest { LockInfoId = Id, CustomerId = Id, LockInfoPermissionItems = LockItems([1, 2]) } },
        { new AssignDatabaseInfoesToLockInfoValidator(), new AssignDatabaseInfoesToLockInfoRequest { LockInfoId = Id, DatabaseInfoIds = [] } },
        { new ChangeLockInfoStatusValidator(), new ChangeLockInfoStatusRequest { Id = Id, StatusEnumerationId = LockInfoStatuses.Inactive } },
        { new LMSUpdateUserValidator(), With(User(), u => (u.FirstName, u.LastName, u.Email) = (null, "Rezaei", null)) },
    };

    [Theory, MemberData(nameof(ValidRequests))]
    public void Valid_request_passes(IValidator validator, object request) =>
        Assert.Empty(Messages(validator, request));
}
