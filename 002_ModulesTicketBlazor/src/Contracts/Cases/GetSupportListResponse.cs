/*
 * List of support users; Items starts as an empty list.
 */
using Melvelin.Shared.Auth.Users;

namespace Modules.Ticket.Cases;

public class GetSupportListResponse
{
    public List<UserResponse> Items { get; set; } = [];
}
