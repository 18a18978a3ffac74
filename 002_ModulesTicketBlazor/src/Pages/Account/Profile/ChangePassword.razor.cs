/*
 * Sends the password change through the profile service, shows a success or failure toast, and
 * then tells the parent to close via OnClosing.
 */
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Services;
using Melvelin.Shared.Auth.Users;
using System;
using System.Threading.Tasks;

namespace Modules.Ticket.Blazor.Pages.Account.Profile;

public partial class ChangePassword
{
	[Parameter] public Guid UserId { get; set; } = Guid.Empty;

	[Parameter] public EventCallback OnClosing { get; set; }

	private ChangePasswordRequest Model { get; set; } = new();

	private bool IsSaving { get; set; } = false;
	private async Task Submit()
	{
		// Drops repeat clicks while a request is still in flight.
		if (IsSaving)
			return;
		IsSaving = true;
		try
		{
			// A refused change comes back as null (no exception), so it is sent to the error toast below.
			if (await _profileService.ChangePassword(Model) == null)
				throw new Exception(string.Empty);
			ToastService.Show("پسوورد با موفقیت تغییر داده شد");
		}
		catch (Exception e)
		{
			// Only the text before the first comma of the message is shown.
			ToastService.Show("تغییر پسوورد با خطا مواجه شد!  \r\n\r\n " + e.Message.Split(',')[0]);
		}
		finally
		{
			IsSaving = false;
			// Runs after both success and failure, so the dialog closes either way.
			await OnClosing.InvokeAsync();
		}
	}

}
