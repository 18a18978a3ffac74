/*
 * User record for an update: names, contact details, active flag, optional end of validity and
 * role ids.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Users;

/// <summary>
/// PUT; Id also goes into the query string.
/// </summary>
public class UpdateUserRequest : RequestBase
{
    public UpdateUserRequest() : base("api/auth/user", "api/auth/user", HttpMethod.Put)
    {
    }

    /// <summary>
    /// This is a property name, not a path: HttpClientService looks it up by exact name, so
    /// renaming Id without changing this string drops the query value.
    /// </summary>
    public override string QueryParamsRoute => "Id";

    public Guid Id { get; set; }
    public string UserName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string Mobile { get; set; }
    public string NationalCode { get; set; }
    public bool IsActive { get; set; }
    public DateTime? EndValidDate { get; set; }
    public Guid[] UserRoles { get; set; }
}
