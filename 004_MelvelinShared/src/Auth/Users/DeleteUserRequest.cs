/*
 * User deletion request; as a DELETE through HttpClientService, Id goes in the query string.
 */
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Users;

public class DeleteUserRequest : RequestBase
{
    public DeleteUserRequest() : base("api/auth/user", "api/auth/user", HttpMethod.Delete)
    {
    }

    public Guid Id { get; set; }
}
