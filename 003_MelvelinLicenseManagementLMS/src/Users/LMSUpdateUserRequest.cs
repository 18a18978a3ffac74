/*
 * Defines the PUT request to the auth user route that updates a user's profile, active flag, end
 * date, roles and resources.
 */
using Melvelin.Shared.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Melvelin.LicenseManagement.LMS.Users;

public class LMSUpdateUserRequest : RequestBase
{
	public LMSUpdateUserRequest() : base("/api/auth/user", "user", HttpMethod.Put)
	{

	}
	
	/// <summary>
	/// Both collections start empty rather than null, so they pass the validator's NotNull rules
	/// unless a caller sets them to null.
	/// </summary>
	public Guid[] UserRoles { get; set; } = Array.Empty<Guid>();
	public Dictionary<Guid, bool> UserResources { get; set; } = new();
	public Guid Id { get; set; }
	public string? FirstName { get; set; }
	public string? LastName { get; set; }
	public string? FatherName { get; set; }
	public string? NationalCode { get; set; }
	public string? Email { get; set; }
	public string? Mobile { get; set; }
    public string? UserName { get; set; }
    public bool IsActive { get; set; }
    public DateTime? EndValidDate { get; set; }
}
