/*
 * Extends User with ConfirmPassword and a Roles set created empty, so every permission starts
 * false.
 */
using Newtonsoft.Json;

namespace Modules.Ticket.Blazor.Models.User;

public class UserInfoRequest : User
{
    public string? ConfirmPassword { get; set; }
    public async Task<UserInfoResponse> CreateUser(UserInfoRequest request) 
    {
        return null!;
    }

    public UserPermissions Roles { get; set; } = new();
}
