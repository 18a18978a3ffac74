/*
 * Renders a small list menu with delete, edit and view-details items and forwards each click to
 * the matching callback before raising OnClosing. The Delete and Edit items are shown only while
 * IsCustomer is false, while the details item always shows. The menu only raises callbacks; the
 * parent decides what delete, edit and view do.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Melvelin.Shared.Auth.Users;
using Volo.Abp;

namespace Modules.Ticket.Blazor.Components;

public class UsersMoreMenu : ComponentBase
{

	[Parameter] public EventCallback OnEdit { get; set; }
	[Parameter] public EventCallback OnView { get; set; }
	[Parameter] public EventCallback OnDelete { get; set; }
	[Parameter] public EventCallback OnClosing { get; set; }
	[Parameter] public UserResponse User { get; set; } = new();

	/// <summary>
	/// Not a parameter and false by default, so both restricted items render unless code sets it.
	/// </summary>
	public bool IsCustomer { get; set; } = false;
	[Inject] private NavigationManager Router { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<style>\r\n\t.user-card-moremenu > li > a {\r\n\t\tpadding: 10px 14px;\r\n\t\tfont-weight: 600;\r\n\t\tcursor: pointer;\r\n\t\twidth: 100%;\r\n\t\tfont-size: 12px;\r\n\t\ttransition: all 250ms ease-in-out;\r\n\t}\r\n\r\n\t.user-card-moremenu > li {\r\n\t\tdisplay: flex;\r\n\t\tpadding: 0;\r\n\t\tmargin: 0;\r\n\t}\r\n\r\n\t\t.user-card-moremenu > li > a:hover {\r\n\t\t\tbackground-color: #e6e6e6;\r\n\t\t}\r\n</style>\r\n\r\n");
		builder.OpenElement(1, "ol");
		builder.AddAttribute(2, "class", "p-0 m-0 bg-white border-round list-none user-card-moremenu");
		if (!IsCustomer)
		{
			builder.OpenElement(3, "li");
			builder.OpenElement(4, "a");
			builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Delete));
			builder.AddMarkupContent(6, "حذف");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(7, "\r\n\t\t");
			builder.OpenElement(8, "li");
			builder.OpenElement(9, "a");
			builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Edit));
			builder.AddMarkupContent(11, "ویرایش");
			builder.CloseElement();
			builder.CloseElement();
		}
		// Rendered whatever IsCustomer holds.
		builder.OpenElement(12, "li");
		builder.OpenElement(13, "a");
		builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, View));
		builder.AddMarkupContent(15, "مشاهده جزییات");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Navigates to the user's page by Id without a full reload and without replacing the history
	/// entry.
	/// </summary>
	private void GoToDetails()
	{
		Router.NavigateTo($"/users/{User.Id}", false, false);
	}

	private async Task Edit(MouseEventArgs e)
	{
		// Both callbacks are awaited in turn, so closing waits on the action and an error from it
		// reaches the click.
		await OnEdit.InvokeAsync();
		await OnClosing.InvokeAsync();
	}

	/// <summary>
	/// Same order as Edit: the parent acts first, then the menu asks to close.
	/// </summary>
	private async Task Delete(MouseEventArgs e)
	{
		await OnDelete.InvokeAsync();
		await OnClosing.InvokeAsync();
	}

	private async Task View(MouseEventArgs e)
	{
		await OnView.InvokeAsync();
		await OnClosing.InvokeAsync();
	}
}
