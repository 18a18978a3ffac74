/*
 * Shows one user's details read-only inside an EditForm, with the render tree built by hand
 * through RenderTreeBuilder calls. OnInitializedAsync loads every role into Roles and DropList,
 * leaving out one title, and loads the user's own roles into RoleChips, which the render lists as
 * spans. HandleItemSelected adds a chosen dropdown role to RoleChips without duplicates. Update
 * sends Model's fields plus the RoleChips ids through UpdateUser, then shows a toast and raises
 * OnClosing. RenderSection and RenderField derive each frame's sequence number from a base passed
 * by the caller.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Models.BaseInfo;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Melvelin.Shared.Auth.Roles;
using Melvelin.Shared.Auth.Users;
using Melvelin.Shared.Server.Domain;

namespace Modules.Ticket.Blazor.Pages.Account;

public class ViewDetailUser : ComponentBase
{
	[Inject] IUserService _userService { get; set; }
	[Inject] IRoleService _roleService { get; set; }
	[SupplyParameterFromQuery] public string Id { get; set; }
	/// <summary>
	/// The user's current roles, shared by the render loop, UpdateUser and HandleItemSelected; a
	/// change here shows on the next render.
	/// </summary>
	List<RoleResponse> RoleChips = new List<RoleResponse>();
	/// <summary>
	/// The full role list from OnInitializedAsync, kept so HandleItemSelected can map a dropdown id
	/// back to its role.
	/// </summary>
	private GetRolePaginatedResponse Roles = new GetRolePaginatedResponse();
	[Parameter] public UserResponse Model { get; set; } = new UserResponse();
	[Parameter] public EventCallback OnClosing { get; set; }
	public List<DropdownItem> DropList { get; set; } = new List<DropdownItem>();

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<EditForm>(0);
		builder.AddComponentParameter(1, "Model", Model);
		// The EditContext argument goes unused; the inner builder receives the whole body, itself
		// wrapped in one vertical section.
		builder.AddAttribute(2, "ChildContent", (RenderFragment<EditContext>)(context => form => RenderSection(form, 3, body =>
		{
			// Bases are spaced by each helper's range: a section takes six numbers, so 9 to 14,
			// and a field eleven, so the field at 15 uses 15 to 25 and the next literal takes 26.
			RenderSection(body, 9, section => RenderField(section, 15, "نام کاربری", Model.UserName));
			body.AddMarkupContent(26, "\r\n\t\t");
			RenderSection(body, 27, section =>
			{
				RenderField(section, 33, "نام", Model.FirstName);
				section.AddMarkupContent(44, "\r\n\t\t\t");
				RenderField(section, 45, "نام خانوادگی", Model.LastName);
			});
			body.AddMarkupContent(56, "\r\n\t\t");
			RenderSection(body, 57, section =>
			{
				section.OpenComponent<FlexLayout>(63);
				section.AddComponentParameter(64, "Spacing", 2);
				section.AddAttribute(65, "ChildContent", (RenderFragment)(roles =>
				{
					roles.OpenComponent<Label>(66);
					roles.AddAttribute(67, "ChildContent", (RenderFragment)(label => label.AddMarkupContent(68, "نقش های انتخاب شده")));
					roles.CloseComponent();
					roles.AddMarkupContent(69, "\r\n\t\t\t\t");
					roles.OpenComponent<Divider>(70);
					roles.CloseComponent();
					// Each chip reuses sequence numbers 71 and 72 in every pass of the loop, with
					// no key.
					foreach (var role in RoleChips)
					{
						roles.OpenElement(71, "span");
						roles.AddContent(72, role.Title);
						roles.CloseElement();
					}
				}));
				section.CloseComponent();
			});
			body.AddMarkupContent(73, "\r\n\t\t");
			RenderSection(body, 74, section =>
			{
				RenderField(section, 80, "کد ملی", Model.NationalCode);
				section.AddMarkupContent(91, "\r\n\t\t\t");
				RenderField(section, 92, "ایمیل", Model.Email);
			});
			body.AddMarkupContent(103, "\r\n\t\t");
			RenderSection(body, 104, section =>
			{
				section.OpenComponent<FlexLayout>(110);
				section.AddComponentParameter(111, "Spacing", 2);
				section.AddAttribute(112, "ChildContent", (RenderFragment)(status =>
				{
					status.OpenComponent<Label>(113);
					status.AddComponentParameter(114, "Value", "وضعیت");
					status.CloseComponent();
					status.AddMarkupContent(115, "\r\n\t\t\t\t");
					status.OpenComponent<Divider>(116);
					status.CloseComponent();
					// The two status spans carry different sequence numbers, 117 and 118, so the
					// diff treats a change of state as a swap of frames.
					if (Model.IsActive)
						status.AddMarkupContent(117, "<span class=\"text-color\">فعال</span>");
					else
						status.AddMarkupContent(118, "<span class=\"text-color \">غیر فعال</span>");
				}));
				section.CloseComponent();
			});
			body.AddMarkupContent(119, "\r\n\r\n\t\t<hr>\r\n\r\n\t\t");
			body.OpenComponent<FlexLayout>(120);
			body.AddComponentParameter(121, "StyleClass", "mt-2");
			body.AddAttribute(122, "ChildContent", (RenderFragment)(actions =>
			{
				actions.OpenComponent<Button>(123);
				actions.AddComponentParameter(124, "Severity", "secondary");
				actions.AddComponentParameter(125, "Value", "بستن");
				// Binding the callback to this lets Blazor re-render the component after the
				// parent's OnClosing handler completes.
				actions.AddComponentParameter(126, "OnClick", EventCallback.Factory.Create(this, () => OnClosing.InvokeAsync()));
				actions.CloseComponent();
			}));
			body.CloseComponent();
		})));
		builder.CloseComponent();
	}

	/// <summary>
	/// Uses numbers sequence through sequence + 5; a caller must leave that gap before its next
	/// number.
	/// </summary>
	private static void RenderSection(RenderTreeBuilder builder, int sequence, RenderFragment content)
	{
		builder.OpenComponent<FlexLayout>(sequence);
		builder.AddComponentParameter(sequence + 1, "Align", false);
		builder.AddComponentParameter(sequence + 2, "StyleClass", "w-full h-full text-sm");
		builder.AddComponentParameter(sequence + 3, "Vertical", true);
		builder.AddComponentParameter(sequence + 4, "Spacing", 2);
		builder.AddAttribute(sequence + 5, "ChildContent", content);
		builder.CloseComponent();
	}

	/// <summary>
	/// Uses numbers sequence through sequence + 10, with value written as text content of a span.
	/// </summary>
	private static void RenderField(RenderTreeBuilder builder, int sequence, string label, object value)
	{
		builder.OpenComponent<FlexLayout>(sequence);
		builder.AddComponentParameter(sequence + 1, "Spacing", 2);
		builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(field =>
		{
			field.OpenComponent<Label>(sequence + 3);
			field.AddComponentParameter(sequence + 4, "Value", label);
			field.CloseComponent();
			field.AddMarkupContent(sequence + 5, "\r\n\t\t\t\t");
			field.OpenComponent<Divider>(sequence + 6);
			field.CloseComponent();
			field.AddMarkupContent(sequence + 7, "\r\n\t\t\t\t");
			field.OpenElement(sequence + 8, "span");
			field.AddAttribute(sequence + 9, "class", "text-color");
			field.AddContent(sequence + 10, value);
			field.CloseElement();
		}));
		builder.CloseComponent();
	}

	/// <summary>
	/// Steps run in order: the toast and OnClosing come only after the service call returns, and if
	/// it throws neither happens.
	/// </summary>
	public async Task Update()
	{
		await UpdateUser();
		ToastService.Show("ویرایش شد");
		await OnClosing.InvokeAsync();
	}

	public async Task<UpdateUserResponse> UpdateUser()
	{
		// UserRoles takes the ids of RoleChips in list order, so role edits made through
		// HandleItemSelected are sent here.
		UpdateUserRequest command = new UpdateUserRequest
		{
			Id = Model.Id,
			FirstName = Model.FirstName,
			LastName = Model.LastName,
			NationalCode = Model.NationalCode,
			Email = Model.Email,
			Mobile = Model.Mobile,
			UserName = Model.UserName,
			IsActive = Model.IsActive,
			EndValidDate = Model.EndValidDate,
			UserRoles = RoleChips.Select(item => item.Id).ToArray(),
		};

		return await _userService.UpdateAsync(command);
	}

	private Task HandleItemSelected(DropdownItem selectedItem)
	{
		// The dropdown id is the Guid text written in OnInitializedAsync, so parsing it recovers
		// the role's Id.
		var selectedRole = Roles.Items.Where(c => c.Id == Guid.Parse(selectedItem.Id)).FirstOrDefault();
		// Only an id not yet in RoleChips is added, so picking the same role twice leaves one
		// chip.
		if (!RoleChips.Any(c => c.Id == selectedRole.Id))
			RoleChips.Add(selectedRole);
		return Task.CompletedTask;
	}


	protected override async void OnInitialized()
	{
		base.OnInitialized();
	}

	protected override async void OnParametersSet()
	{

	}

	protected override async Task OnInitializedAsync()
	{
		// The first call fetches all roles sorted by Id; the second, filtered by Model.Id, needs
		// Model to be set as a parameter before initialization.
		Roles = await _roleService.GetPaginatedAsync(new GetRolePaginatedRequest { Sorting = "Id" });

		foreach (var item in Roles.Items)
		{
			// Roles with this one title never reach DropList, so they cannot be picked, though
			// they still stay in Roles.
			if (item.Title != "مشتری")
			{
				DropList.Add(new DropdownItem { Id = item.Id.ToString(), Name = item.Title });
			}
		}

		var userRoles = await _roleService.GetPaginatedAsync(new GetRolePaginatedRequest { Sorting = "Id", Filter = new RoleFilter { UserId = Model.Id } });

		foreach (var role in userRoles.Items)
		{
			// Each chip is a new RoleResponse built from the fetched role's field values.
			RoleChips.Add(new RoleResponse
			{
				Id = role.Id,
				Title = role.Title,
				IsActive = role.IsActive,
				Description = role.Description,
				UsersCount = role.UsersCount,
				Users = role.Users,
				Resources = role.Resources
			});
		}
	}

	public async Task<BaseInfoResponse> CreateBaseInfo()
	{
		return null;
	}
	public async Task<BaseInfoResponse> UpdateBaseInfo()
	{
		return null;
	}
}
