/*
 * Checks that each request type, built through its parameterless constructor, reports the route,
 * tag name and HTTP verb that its base constructor was given. Activator.CreateInstance needs every
 * listed type to have a public parameterless constructor. The three values are compared as one
 * tuple, so a failing row shows all of them at once.
 */
using Melvelin.LicenseManagement.LMS.Customers;
using Melvelin.LicenseManagement.LMS.DatabaseInfoes;
using Melvelin.LicenseManagement.LMS.Enumerations;
using Melvelin.LicenseManagement.LMS.Notes;
using Melvelin.LicenseManagement.LMS.Users;
using Melvelin.Shared.Interfaces;

namespace Melvelin.LicenseManagement.LMS.Tests;

public class RequestTests
{
    // Each base-constructor form: positional, named, mixed, paged; verb omitted (POST) or given.
    [Theory]
    [InlineData(typeof(CreateCustomerRequest), "/api/lms/customer", "customer", "POST")]
    [InlineData(typeof(CreateDatabaseInfoRequest), "/api/lms/database-info", "database-info", "POST")]
    [InlineData(typeof(GetCustomerPaginatedRequest), "/api/lms/customer/paginated", "customer", "POST")]
    [InlineData(typeof(GetCustomerByIdRequest), "/api/lms/customer/get-by-id", "customer", "GET")]
    [InlineData(typeof(UpdateEnumerationRequest), "/api/lms/enumeration", "enumeration", "PUT")]
    [InlineData(typeof(DeleteNoteRequest), "/api/lms/note", "note", "DELETE")]
    [InlineData(typeof(LMSUpdateUserRequest), "/api/auth/user", "user", "PUT")]
    public void Request_carries_its_route_and_verb(Type type, string route, string product, string verb)
    {
        // The cast throws InvalidCastException for a listed type that does not implement IRequest,
        // so a wrong row fails loudly instead of passing.
        var request = (IRequest)Activator.CreateInstance(type)!;

        Assert.Equal((route, product, verb), (request.Route, request.TagName, request.HttpMethod.Method));
    }
}
