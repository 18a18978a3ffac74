/*
 * Renders a table cell holding a toggle button and an overlay menu for one user, plus a delete
 * confirmation dialog. Delete takes two steps: choosing it in the menu only shows the
 * confirmation, and OnDelete reaches the parent only when that dialog is confirmed. Edit and view
 * pass straight through to OnEditUser and OnMoreDetails with the current User. Visibility of the
 * overlay and of the dialog is kept in ShowMoreMenu and UserDeleteConfirmVisibility, which the
 * children update back through their VisibilityChanged callbacks.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Melvelin.Shared.Auth.Users;

namespace Modules.Ticket.Blazor.Components;

public class UserRowItemMoreMenu : ComponentBase
{
	[Parameter] public bool ShowMoreMenu { get; set; }
	[Parameter] public EventCallback<UserResponse> OnDelete { get; set; }
	[Parameter] public EventCallback<UserResponse> OnMoreDetails { get; set; }
	[Parameter] public EventCallback<UserResponse> OnEditUser { get; set; }

	[Parameter] public UserResponse User { get; set; }
	[Inject] private IUserService _userService { get; set; }

	/// <summary>
	/// Starts false. It is set true from the menu's delete item and reset by both confirm and
	/// cancel.
	/// </summary>
	public bool UserDeleteConfirmVisibility { get; set; } = false;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "td");
		builder.OpenComponent<FlexLayout>(1);
		builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
		{
			content.OpenComponent<OverlayPanel>(3);
			content.AddComponentParameter(4, "OverlayStyle", "top: 30px;left: 14px;");
			content.AddComponentParameter(5, "Visibility", ShowMoreMenu);
			content.AddComponentParameter(6, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => ShowMoreMenu = value));
			content.AddAttribute(7, "Legend", (RenderFragment)(legend =>
			{
				legend.OpenElement(8, "button");
				// Toggles, so a second click on the button closes the menu.
				legend.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { ShowMoreMenu = !ShowMoreMenu; }));
				legend.AddAttribute(10, "class", "card-toolbar-button");
				legend.OpenComponent<MoreMenuIcon>(11);
				legend.CloseComponent();
				legend.CloseElement();
			}));
			content.AddAttribute(12, "Overlay", (RenderFragment)(overlay =>
			{
				overlay.OpenComponent<UsersMoreMenu>(13);
				// Only opens the confirmation; UsersMoreMenu then awaits OnClosing, which hides
				// the overlay.
				overlay.AddComponentParameter(14, "OnDelete", EventCallback.Factory.Create(this, () => { UserDeleteConfirmVisibility = true; }));
				overlay.AddComponentParameter(15, "OnEdit", EventCallback.Factory.Create(this, () => EditUser()));
				overlay.AddComponentParameter(16, "OnView", EventCallback.Factory.Create(this, () => DetailsUser()));
				overlay.AddComponentParameter(17, "OnClosing", EventCallback.Factory.Create(this, () => { ShowMoreMenu = false; }));
				// The same User is handed to the menu and later passed to the parent callbacks.
				overlay.AddComponentParameter(18, "User", User);
				overlay.CloseComponent();
			}));
			content.CloseComponent();
		}));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(19, "\r\n");
		builder.OpenComponent<Confirmation>(20);
		builder.AddComponentParameter(21, "OnConfirm", EventCallback.Factory.Create(this, DeleteUserConfrim));
		builder.AddComponentParameter(22, "Title", "حذف کاربر");
		builder.AddComponentParameter(23, "OnCancel", EventCallback.Factory.Create(this, DeleteUserCancel));
		builder.AddComponentParameter(24, "Visibility", UserDeleteConfirmVisibility);
		builder.AddComponentParameter(25, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => UserDeleteConfirmVisibility = value));
		builder.CloseComponent();
	}

	/// <summary>
	/// Raises OnDelete with the current User and then hides the confirmation; the callback is
	/// awaited, so the dialog closes only once the parent's delete has finished without error.
	/// </summary>
	private async Task DeleteUserConfrim()
	{
		await OnDelete.InvokeAsync(User);
		DeleteUserCancel();
	}

	private async Task EditUser()
	{
		await OnEditUser.InvokeAsync(User);
	}

	private async Task DetailsUser()
	{
		await OnMoreDetails.InvokeAsync(User);
	}

	private async Task DeleteUserCancel()
	{
		DisposeConfirmDeleteUser();
	}

	/// <summary>
	/// The single place the dialog flag is cleared, shared by the cancel and confirm paths.
	/// </summary>
	void DisposeConfirmDeleteUser()
	{
		UserDeleteConfirmVisibility = false;
	}

}
