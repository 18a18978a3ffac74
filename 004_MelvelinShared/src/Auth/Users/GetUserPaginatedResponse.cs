/*
 * One page of users with a total count; Items starts empty.
 */
namespace Melvelin.Shared.Auth.Users;

public class GetUserPaginatedResponse
{
    public List<UserResponse> Items { get; set; } = [];
    public long TotalCount { get; set; }
}
