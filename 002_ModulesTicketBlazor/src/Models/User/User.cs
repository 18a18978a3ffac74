/*
 * User account fields, all nullable except the flags. IsActive and LockoutEnabled default true,
 * and RoleNames starts as an empty array rather than null.
 */
using System;

namespace Modules.Ticket.Blazor.Models.User;

public class User
{
    public Guid? Id { get; set; }

    public string? UserName { get; set; }
    public string? Name { get; set; }
    public string? Surname { get; set; }
    public string? Email { get; set; }
    public string? PhoneNumber { get; set; }
    public string? Password { get; set; }

    public bool IsActive { get; set; } = true;
    public bool LockoutEnabled { get; set; } = true;

    public string[] RoleNames { get; set; } = [];
}
