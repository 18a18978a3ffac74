/*
 * Renders a form for creating a user, binds its inputs to a CreateUserRequest held in Model, and
 * sends that request to the user service when the save button is pressed. On initialization the
 * roles are fetched from the role service and turned into dropdown items. Each pick from the
 * dropdown is looked up in the fetched roles, added once to the chip list, and copied into
 * Model.UserRoles. Saving runs Create, then CreateUser, then CheckValidation, and then the service
 * call. The outcome goes back to the host through OnClosing as an int: Ok or Error from
 * DialogResult, or null from the close button.
 */
using Melvelin.Shared.Auth.Users;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using Modules.Ticket.Blazor.Services;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Modules.Ticket.Blazor.Shared;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Components;
using Melvelin.Shared.Auth.Roles;
using Melvelin.Ticketing.Core.Domain.Shared;

namespace Modules.Ticket.Blazor.Pages.Account
{
	public class NewUser : ComponentBase
	{
		/// <summary>
		/// The host receives (int)DialogResult.Ok after a successful create and
		/// (int)DialogResult.Error after a null result or an exception. The close button calls
		/// InvokeAsync() with no argument, which passes default, so the host gets null.
		/// </summary>
		[Parameter]
		public EventCallback<int?> OnClosing { get; set; }
		[Inject]
		private IUserService _userService { get; set; }
		[Inject]
		private IRoleService _roleService { get; set; }
		/// <summary>
		/// Passed to the DropDown as its Selected item. Nothing in this component assigns it after
		/// construction.
		/// </summary>
		public DropdownItem SelectedRole { get; set; } = new DropdownItem();
		/// <summary>
		/// Set just before the service call and reset in CreateUser's finally block. It drives the
		/// save button's Disabled and Loading state.
		/// </summary>
		private bool IsSaving { get; set; } = false;
		/// <summary>
		/// Roles picked so far, with no two sharing an Id. The ChipsBox displays this list, and
		/// CreateUser builds Model.UserRoles from it.
		/// </summary>
		private  List<Melvelin.Shared.Auth.Roles.RoleResponse> RoleChips = new List<Melvelin.Shared.Auth.Roles.RoleResponse>();
		/// <summary>
		/// The role service's full response from OnInitializedAsync. HandleItemSelected resolves a
		/// dropdown pick to its RoleResponse by searching Items.
		/// </summary>
		private Melvelin.Shared.Auth.Roles.GetRolePaginatedResponse Roles = new Melvelin.Shared.Auth.Roles.GetRolePaginatedResponse();

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Sequence numbers are fixed literals that keep rising through nested fragments. The
			// renderer diffs frames by these numbers, so new frames need numbers not already used
			// here. EditForm builds its EditContext from Model, but validation is done by
			// CheckValidation and not through that context.
			builder.OpenComponent<EditForm>(0);
			builder.AddComponentParameter(1, "Model", Model);
			// The EditContext argument (context) is never used. Inputs write straight into Model
			// through their ValueChanged callbacks.
			builder.AddAttribute(2, "ChildContent", (RenderFragment<EditContext>)(context => form =>
			{
				form.OpenComponent<FlexLayout>(3);
				form.AddComponentParameter(4, "Vertical", true);
				form.AddComponentParameter(5, "Align", false);
				form.AddComponentParameter(6, "Spacing", 3);
				form.AddAttribute(7, "ChildContent", (RenderFragment)(body =>
				{
					body.OpenComponent<FlexLayout>(8);
					body.AddComponentParameter(9, "Vertical", true);
					body.AddComponentParameter(10, "StyleClass", "w-100");
					body.AddComponentParameter(11, "Align", false);
					body.AddAttribute(12, "ChildContent", (RenderFragment)(header =>
					{
						header.OpenComponent<FlexLayout>(13);
						header.AddComponentParameter(14, "Spacing", 3);
						header.AddComponentParameter(15, "Align", false);
						header.AddComponentParameter(16, "StyleClass", "justify-content-between");
						header.AddAttribute(17, "ChildContent", (RenderFragment)(row =>
						{
							row.OpenComponent<Label>(18);
							row.AddComponentParameter(19, "Value", "نام کاربری");
							row.CloseComponent();
							row.AddMarkupContent(20, "\r\n\t\t\t\t<input autocomplete=\"off\">\r\n\t\t\t\t");
							row.OpenComponent<FlexLayout>(21);
							row.AddAttribute(22, "ChildContent", (RenderFragment)(status =>
							{
								status.OpenComponent<Label>(23);
								status.AddComponentParameter(24, "Value", "وضعیت");
								status.CloseComponent();
								status.AddMarkupContent(25, "\r\n\t\t\t\t\t");
								status.OpenComponent<NewToggle>(26);
								status.AddComponentParameter(27, "Value", Model.IsActive);
								// Callbacks made with EventCallback.Factory.Create and this as
								// receiver re-render the component after the setter runs. This
								// keeps the toggle and the inputs in step with Model.
								status.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.IsActive = value));
								status.CloseComponent();
							}));
							row.CloseComponent();
						}));
						header.CloseComponent();
					}));
					body.CloseComponent();
					body.AddMarkupContent(29, "\r\n\t\t");

					body.OpenComponent<FlexLayout>(30);
					body.AddComponentParameter(31, "Vertical", false);
					body.AddComponentParameter(32, "Align", false);
					body.AddComponentParameter(33, "Spacing", 3);
					body.AddAttribute(34, "ChildContent", (RenderFragment)(row =>
					{
						row.OpenComponent<InputText>(35);
						row.AddComponentParameter(36, "class", "text-input tw-w-full form-input");
						row.AddComponentParameter(37, "placeholder", "نام کاربری");
						row.AddComponentParameter(38, "name", "Username1");
						row.AddComponentParameter(39, "id", "Username1");
						row.AddComponentParameter(40, "autocomplete", "off");
						row.AddComponentParameter(41, "Value", Model.UserName);
						row.AddComponentParameter(42, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.UserName = value));
						// InputText derives from InputBase, which throws if ValueExpression is
						// missing inside an EditForm. Each InputText here therefore pairs Value
						// and ValueChanged with an expression for the same Model property.
						row.AddComponentParameter(43, "ValueExpression", (Expression<Func<string>>)(() => Model.UserName));
						row.CloseComponent();
					}));
					body.CloseComponent();
					body.AddMarkupContent(44, "\r\n\r\n\t\t");

					body.OpenComponent<FlexLayout>(45);
					body.AddComponentParameter(46, "Vertical", false);
					body.AddComponentParameter(47, "Align", true);
					body.AddComponentParameter(48, "Spacing", 3);
					body.AddAttribute(49, "ChildContent", (RenderFragment)(row =>
					{
						row.OpenComponent<FlexLayout>(50);
						row.AddComponentParameter(51, "Vertical", true);
						row.AddComponentParameter(52, "Align", false);
						row.AddComponentParameter(53, "StyleClass", "w-100");
						row.AddAttribute(54, "ChildContent", (RenderFragment)(cell =>
						{
							cell.OpenComponent<Label>(55);
							cell.AddComponentParameter(56, "Value", "نام");
							cell.CloseComponent();
							cell.AddMarkupContent(57, "\r\n\t\t\t\t");
							cell.OpenComponent<InputText>(58);
							cell.AddComponentParameter(59, "class", "text-input tw-w-full form-input");
							cell.AddComponentParameter(60, "placeholder", "نام");
							cell.AddComponentParameter(61, "name", "name");
							cell.AddComponentParameter(62, "id", "name");
							cell.AddComponentParameter(63, "autocomplete", "off");
							cell.AddComponentParameter(64, "Value", Model.FirstName);
							cell.AddComponentParameter(65, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.FirstName = value));
							cell.AddComponentParameter(66, "ValueExpression", (Expression<Func<string>>)(() => Model.FirstName));
							cell.CloseComponent();
						}));
						row.CloseComponent();
						row.AddMarkupContent(67, "\r\n\t\t\t");
						row.OpenComponent<FlexLayout>(68);
						row.AddComponentParameter(69, "Vertical", true);
						row.AddComponentParameter(70, "Align", false);
						row.AddComponentParameter(71, "StyleClass", "w-100");
						row.AddAttribute(72, "ChildContent", (RenderFragment)(cell =>
						{
							cell.OpenComponent<Label>(73);
							cell.AddComponentParameter(74, "Value", "نام خانوادگی");
							cell.CloseComponent();
							cell.AddMarkupContent(75, "\r\n\t\t\t\t");
							cell.OpenComponent<InputText>(76);
							cell.AddComponentParameter(77, "class", "text-input tw-w-full form-input");
							cell.AddComponentParameter(78, "placeholder", "نام خانوادگی");
							cell.AddComponentParameter(79, "name", "family");
							cell.AddComponentParameter(80, "id", "family");
							cell.AddComponentParameter(81, "autocomplete", "off");
							cell.AddComponentParameter(82, "Value", Model.LastName);
							cell.AddComponentParameter(83, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.LastName = value));
							cell.AddComponentParameter(84, "ValueExpression", (Expression<Func<string>>)(() => Model.LastName));
							cell.CloseComponent();
						}));
						row.CloseComponent();
					}));
					body.CloseComponent();
					body.AddMarkupContent(85, "\r\n\t\t");

					body.OpenComponent<FlexLayout>(86);
					body.AddComponentParameter(87, "Vertical", false);
					body.AddComponentParameter(88, "Align", true);
					body.AddComponentParameter(89, "Spacing", 3);
					body.AddAttribute(90, "ChildContent", (RenderFragment)(row =>
					{
						row.OpenComponent<FlexLayout>(91);
						row.AddComponentParameter(92, "StyleClass", "w-100");
						row.AddComponentParameter(93, "Vertical", true);
						row.AddComponentParameter(94, "Align", false);
						row.AddAttribute(95, "ChildContent", (RenderFragment)(cell =>
						{
							cell.OpenComponent<FlexLayout>(96);
							cell.AddComponentParameter(97, "StyleClass", "w-50 m-2");
							cell.AddAttribute(98, "ChildContent", (RenderFragment)(caption =>
							{
								caption.OpenComponent<Label>(99);
								caption.AddAttribute(100, "ChildContent", (RenderFragment)(text =>
								{
									text.AddMarkupContent(101, "نقش ها");
								}));
								caption.CloseComponent();
							}));
							cell.CloseComponent();
							cell.AddMarkupContent(102, "\r\n\t\t\t\t");
							cell.OpenComponent<Shared.Components.DropDown>(103);
							cell.AddComponentParameter(104, "SelectItemClass", "text-input tw-w-full form-input ");
							// DropList is filled in OnInitializedAsync. Until the role request
							// completes, the dropdown renders with no items.
							cell.AddComponentParameter(105, "Items", DropList);
							cell.AddComponentParameter(106, "Selected", SelectedRole);
							// Passing a method group wrapped in Action gives the dropdown a void
							// handler. EventCallback then re-renders after it runs, so the new
							// chip appears.
							cell.AddComponentParameter(107, "SelectedChanged", EventCallback.Factory.Create<DropdownItem>(this, new Action<DropdownItem>(HandleItemSelected)));
							cell.CloseComponent();
						}));
						row.CloseComponent();
						row.AddMarkupContent(108, "\r\n\t\t\t");
						row.OpenComponent<FlexLayout>(109);
						row.AddComponentParameter(110, "StyleClass", "w-100");
						row.AddComponentParameter(111, "Vertical", true);
						row.AddComponentParameter(112, "Align", false);
						row.AddAttribute(113, "ChildContent", (RenderFragment)(cell =>
						{
							cell.OpenComponent<ChipsBox<Melvelin.Shared.Auth.Roles.RoleResponse>>(114);
							// Chips display the role's Title.
							cell.AddComponentParameter(115, "GetDescription", (Func<Melvelin.Shared.Auth.Roles.RoleResponse, string>)(x => x.Title));
							cell.AddComponentParameter(116, "Items", RoleChips);
							cell.AddComponentParameter(117, "LabelText", "نقش های انتخاب شده");
							cell.CloseComponent();
						}));
						row.CloseComponent();
					}));
					body.CloseComponent();
					body.AddMarkupContent(118, "\r\n\t\t");

					body.OpenComponent<FlexLayout>(119);
					body.AddComponentParameter(120, "Vertical", false);
					body.AddComponentParameter(121, "Align", true);
					body.AddComponentParameter(122, "Spacing", 3);
					body.AddAttribute(123, "ChildContent", (RenderFragment)(row =>
					{
						row.OpenComponent<FlexLayout>(124);
						row.AddComponentParameter(125, "Vertical", true);
						row.AddComponentParameter(126, "Align", false);
						row.AddComponentParameter(127, "StyleClass", "w-100");
						row.AddAttribute(128, "ChildContent", (RenderFragment)(cell =>
						{
							cell.OpenComponent<Password>(129);
							cell.AddComponentParameter(130, "LabelStyle", "font-color:inherit;");
							cell.AddComponentParameter(131, "Label", "پسوورد");
							cell.AddComponentParameter(132, "Value", Model.Password);
							cell.AddComponentParameter(133, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Password = value));
							cell.CloseComponent();
						}));
						row.CloseComponent();
						row.AddMarkupContent(134, "\r\n\t\t\t");
						row.OpenComponent<FlexLayout>(135);
						row.AddComponentParameter(136, "Vertical", true);
						row.AddComponentParameter(137, "Align", false);
						row.AddComponentParameter(138, "StyleClass", "w-100");
						row.AddAttribute(139, "ChildContent", (RenderFragment)(cell =>
						{
							cell.OpenComponent<Password>(140);
							cell.AddComponentParameter(141, "LabelStyle", "font-color:inherit;");
							cell.AddComponentParameter(142, "Label", "تایید پسورد");
							cell.AddComponentParameter(143, "Value", Model.ConfirmPassword);
							cell.AddComponentParameter(144, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ConfirmPassword = value));
							cell.CloseComponent();
						}));
						row.CloseComponent();
					}));
					body.CloseComponent();
					body.AddMarkupContent(145, "\r\n\t\t");

					body.OpenComponent<FlexLayout>(146);
					body.AddComponentParameter(147, "Vertical", false);
					body.AddComponentParameter(148, "Align", true);
					body.AddComponentParameter(149, "Spacing", 3);
					body.AddAttribute(150, "ChildContent", (RenderFragment)(row =>
					{
						row.OpenComponent<FlexLayout>(151);
						row.AddComponentParameter(152, "Vertical", true);
						row.AddComponentParameter(153, "Align", false);
						row.AddComponentParameter(154, "StyleClass", "w-100");
						row.AddAttribute(155, "ChildContent", (RenderFragment)(cell =>
						{
							cell.OpenComponent<Label>(156);
							cell.AddComponentParameter(157, "Value", "کد ملی");
							cell.CloseComponent();
							cell.AddMarkupContent(158, "\r\n\t\t\t\t");
							cell.OpenComponent<InputText>(159);
							cell.AddComponentParameter(160, "class", "text-input tw-w-full form-input");
							cell.AddComponentParameter(161, "Value", Model.NationalCode);
							cell.AddComponentParameter(162, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.NationalCode = value));
							cell.AddComponentParameter(163, "ValueExpression", (Expression<Func<string>>)(() => Model.NationalCode));
							cell.CloseComponent();
						}));
						row.CloseComponent();
						row.AddMarkupContent(164, "\r\n\t\t\t");
						row.OpenComponent<FlexLayout>(165);
						row.AddComponentParameter(166, "Vertical", true);
						row.AddComponentParameter(167, "Align", false);
						row.AddComponentParameter(168, "StyleClass", "w-100");
						row.AddAttribute(169, "ChildContent", (RenderFragment)(cell =>
						{
							cell.OpenComponent<Label>(170);
							cell.AddComponentParameter(171, "Value", "ایمیل");
							cell.CloseComponent();
							cell.AddMarkupContent(172, "\r\n\t\t\t\t");
							cell.OpenComponent<InputText>(173);
							cell.AddComponentParameter(174, "class", "text-input tw-w-full form-input");
							cell.AddComponentParameter(175, "Value", Model.Email);
							cell.AddComponentParameter(176, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Email = value));
							cell.AddComponentParameter(177, "ValueExpression", (Expression<Func<string>>)(() => Model.Email));
							cell.CloseComponent();
						}));
						row.CloseComponent();
					}));
					body.CloseComponent();
					body.AddMarkupContent(178, "\r\n\t\t<hr>\r\n\t\t");

					body.OpenComponent<FlexLayout>(179);
					body.AddComponentParameter(180, "StyleClass", "mt-2");
					body.AddAttribute(181, "ChildContent", (RenderFragment)(buttons =>
					{
						buttons.OpenComponent<Button>(182);
						buttons.AddComponentParameter(183, "Value", "ذخیره");
						// Bound to Create rather than CreateUser, so a re-render is requested once
						// saving ends.
						buttons.AddComponentParameter(184, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(Create)));
						// IsSaving is true while a create request is running, so the button is
						// disabled and repeated clicks send no repeated requests.
						buttons.AddComponentParameter(185, "Disabled", IsSaving);
						// Loading follows the same flag as Disabled. ComponentBase re-renders when
						// an event handler's task first yields, so the button shows as disabled
						// while CreateAsync is awaited.
						buttons.AddComponentParameter(186, "Loading", IsSaving);
						buttons.CloseComponent();
						buttons.AddMarkupContent(187, "\r\n\t\t\t");
						buttons.OpenComponent<Button>(188);
						buttons.AddComponentParameter(189, "Severity", "secondary");
						buttons.AddComponentParameter(190, "Value", "بستن");
						// Closing passes no result, so the host sees null, which differs from both
						// DialogResult values.
						buttons.AddComponentParameter(191, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(() => OnClosing.InvokeAsync())));
						buttons.CloseComponent();
					}));
					body.CloseComponent();
				}));
				form.CloseComponent();
			}));
			builder.CloseComponent();
		}

		/// <summary>
		/// Runs CreateUser and then re-renders. At that point IsSaving is false again and the save
		/// button is enabled.
		/// </summary>
		public async Task Create()
		{
			await CreateUser();
			StateHasChanged();
		}

		/// <summary>
		/// Handles a dropdown selection. Picking a role already in RoleChips leaves the list
		/// unchanged and only rewrites UserRoles with the same Ids. No removal happens here.
		/// </summary>
		private void HandleItemSelected(DropdownItem selectedItem)
		{
			Console.WriteLine(selectedItem.Name);
			// Dropdown Ids come from role.Id.ToString() in OnInitializedAsync, so Guid.Parse turns
			// them back into the same Guid to match against Roles.Items.
			var selectedRole = Roles.Items.Where(c=>c.Id == Guid.Parse(selectedItem.Id)).FirstOrDefault();
			if (!RoleChips.Any(c=>c.Id == selectedRole.Id))
			{
				RoleChips.Add(selectedRole);

			}
			var roleIds = new List<Guid>();
			foreach (var selectedRoleChip in RoleChips)
			{
				roleIds.Add(selectedRoleChip.Id);
			}
			// Model.UserRoles is rebuilt from all chips on every pick so it always mirrors
			// RoleChips. CreateUser rebuilds it again just before saving.
			Model.UserRoles = roleIds.ToArray();
		}


		protected override void OnParametersSet()
		{
			// Model already starts as a new request through its initializer. This check puts a
			// fresh request back if Model has become null, because the render code reads its
			// properties directly.
			if (Model is null)
				Model = new CreateUserRequest();
		}
		protected override async Task OnInitializedAsync()
		{
			// Sorting is set to "Id". Only the items in this single response are used, and no
			// further pages are requested.
			Roles = await _roleService.GetPaginatedAsync(new Melvelin.Shared.Auth.Roles.GetRolePaginatedRequest()
			{
				Sorting = "Id"
			});
			// Runs once per component instance and appends to DropList without clearing it. Every
			// role except the one whose title equals the fixed string below becomes an item with
			// Id set to the Guid's string and Name set to Title.
			foreach (var role in Roles.Items)
			{
				if (role.Title != "مشتری")
					DropList.Add(new DropdownItem() { Id = role.Id.ToString(), Name = role.Title });
			}
		}

		public CreateUserRequest Model { get; set; } = new CreateUserRequest();
		public List<DropdownItem> DropList { get; set; } = new List<DropdownItem>();
		public async Task CreateUser()
		{
			// Writes the last name to the console on every save attempt, even when validation
			// fails.
			Console.WriteLine("Create User " + Model.LastName + " ");
			try
			{
				// When validation fails, CheckValidation has already shown its toast. Nothing is
				// sent, OnClosing is not raised, and the form stays open for correction.
				if (CheckValidation())
				{
					// UserRoles is rebuilt from the chips right before sending, so the request
					// carries exactly the roles in RoleChips. If none were picked, it carries an
					// empty array.
					Model.UserRoles = RoleChips.Select(item => item.Id).ToArray();
					IsSaving = true;
					var result = await _userService.CreateAsync(Model);
					// Any non-null result counts as success: a toast naming the user is shown and
					// Ok is reported. A null result reports Error without a toast.
					if (result != null)
					{
						ToastService.Show("کاربر " + Model.UserName + " ایجاد شد.");
						OnClosing.InvokeAsync((int)DialogResult.Ok);
					}
					else
						OnClosing.InvokeAsync((int)DialogResult.Error);
				}
			}
			catch (Exception e)
			{
				// Any exception from the service call ends as Error for the host. The exception
				// itself is not shown or logged here.
				OnClosing.InvokeAsync((int)DialogResult.Error);
			}
			finally
			{
				// Reset whatever the outcome, including validation failure, so the save button
				// never stays disabled.
				IsSaving = false;
			}

		}

		/// <summary>
		/// Checks run in a fixed order, and the first failure shows its toast and returns false.
		/// For example, "12345" fails the length check and "12345abcde" fails the digit check.
		/// First name, last name and email are not checked.
		/// </summary>
		public bool CheckValidation()
		{
			if (Model.NationalCode == null)
			{
				ToastService.Show("ورود کد ملی الزامی است");
				return false;
			}

			// Together the two comparisons require exactly 10 characters, so 9 or 11 characters
			// are both refused with the same message.
			if (Model.NationalCode.Length < 10 || Model.NationalCode.Length > 10)
			{
				ToastService.Show("فرمت وارد شده برای کد ملی صحیح نیست.");
				return false;
			}

			// char.IsDigit accepts any Unicode decimal digit, so ten digits from another script
			// pass as well as ASCII 0 to 9.
			if (!Model.NationalCode.All(char.IsDigit))
			{
				ToastService.Show("فرمت وارد شده برای کد ملی صحیح نیست.");
				return false;
			}

			// This runs before the empty check. Two null passwords compare equal here and are then
			// refused by the empty check below.
			if (Model.Password != Model.ConfirmPassword)
			{
				ToastService.Show("پسورد و تایید پسورد یکسان نیستند.");
				return false;
			}

			// A null or empty password is rejected. One of spaces passes.
			if (string.IsNullOrEmpty(Model.Password))
			{
				ToastService.Show("ورود پسورد و تایید پسورد الزامی است.");
				return false;
			}

			// A null user name, which is likely before the field is ever edited, is rejected like
			// an empty one.
			if (string.IsNullOrEmpty(Model.UserName))
			{
				ToastService.Show("ورود نام کاربری الزامی است.");
				return false;
			}

			// All checks passed: the national code has ten digits, the two passwords match and are
			// not empty, and a user name was entered.
			return true;
		}


		public async Task UpdateBaseInfo()
		{

		}
	}
}
