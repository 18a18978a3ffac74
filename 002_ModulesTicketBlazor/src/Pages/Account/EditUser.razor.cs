/*
 * Renders and drives a Blazor form for editing an existing user passed in as Model, with the
 * markup built by hand in BuildRenderTree. On initialization it loads the role list into Roles,
 * fills DropList from it, and seeds RoleChips with the roles currently linked to Model.Id. Each
 * input writes straight back into Model through its ValueChanged callback, and picking a dropdown
 * entry appends that role to RoleChips. The save button runs Update, which checks the national
 * code and username, sends Model plus the RoleChips ids through the user service, and reports the
 * outcome to the parent through OnClosing.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Modules.Ticket.Blazor.Shared.Components;
using Melvelin.Shared.Auth.Roles;
using Melvelin.Shared.Auth.Users;
using System.Linq.Expressions;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Net.Http;
using Modules.Ticket.Blazor.Models.BaseInfo;
using Melvelin.Ticketing.Core.Domain.Shared;

namespace Modules.Ticket.Blazor.Pages.Account;

public class EditUser : ComponentBase
{
    /// <summary>
    /// Filled from the query-string value of the same name when the page is routed; the user that
    /// is loaded and saved is identified by Model.Id.
    /// </summary>
    [SupplyParameterFromQuery]
    public string Id { get; set; }
    [Inject]
    private IUserService _userService { get; set; }
    [Inject]
    private IRoleService _roleService { get; set; }
    /// <summary>
    /// Roles that will be saved for the user. OnInitializedAsync seeds it with copies of the
    /// current roles, HandleItemSelected appends to it, the ChipsBox displays it, and UpdateUser
    /// turns it into the UserRoles id array.
    /// </summary>
    private List<RoleResponse> RoleChips = new List<RoleResponse>();
    /// <summary>
    /// Loaded once in OnInitializedAsync. HandleItemSelected resolves dropdown picks by looking up
    /// their ids in Items, so picks only work after this list is loaded.
    /// </summary>
    private GetRolePaginatedResponse Roles = new GetRolePaginatedResponse();
    public DropdownItem SelectedRole { get; set; } = new();
    /// <summary>
    /// The user being edited. Every input reads from it and writes back to it, and
    /// OnInitializedAsync uses its Id to fetch the current roles, so the parent must supply it
    /// before initialization.
    /// </summary>
    [Parameter]
    public UserResponse Model { get; set; } = new ();
    /// <summary>
    /// Update passes Ok or Error cast to int, and the close button passes nothing, so the parent
    /// receives null. This lets the parent tell a saved edit, a failure and a plain dismissal
    /// apart.
    /// </summary>
    [Parameter]
    public EventCallback<int?> OnClosing { get; set; }
    public List<DropdownItem> DropList { get; set; } = new List<DropdownItem>();

    /// <summary>
    /// Set for the duration of a save so the save button renders as disabled and loading, which
    /// blocks a second click from sending another update.
    /// </summary>
    private bool IsSaving { get; set; } = false;

    /// <summary>
    /// Sequence numbers are fixed literals for each call site, so Blazor's diffing can match frames
    /// between renders. Each nested lambda is a separate RenderFragment that opens and closes its
    /// own component.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // EditForm needs either Model or an EditContext. Model is given here, so the form builds
        // its own EditContext around the user object that the inputs bind to.
        builder.OpenComponent<EditForm>(0);
        builder.AddComponentParameter(1, "Model", Model);
        // The EditContext argument is not used. Saving goes through the button's OnClick, not
        // through a form submit.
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
                body.AddAttribute(12, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<FlexLayout>(13);
                    row.AddComponentParameter(14, "Spacing", 3);
                    row.AddComponentParameter(15, "Align", false);
                    row.AddComponentParameter(16, "StyleClass", "justify-content-between");
                    row.AddAttribute(17, "ChildContent", (RenderFragment)(cell =>
                    {
                        cell.OpenComponent<Label>(18);
                        cell.AddComponentParameter(19, "Value", "نام کاربری");
                        cell.CloseComponent();
                        cell.OpenComponent<FlexLayout>(21);
                        cell.AddAttribute(22, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<Label>(23);
                            item.AddComponentParameter(24, "Value", "وضعیت");
                            item.CloseComponent();
                            item.OpenComponent<NewToggle>(26);
                            // Value and ValueChanged together act as a two-way binding. A callback
                            // created with this as the receiver also re-renders this component
                            // after it sets Model.IsActive.
                            item.AddComponentParameter(27, "Value", Model.IsActive);
                            item.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.IsActive = value));
                            item.CloseComponent();
                        }));
                        cell.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                body.CloseComponent();

                body.OpenComponent<FlexLayout>(30);
                body.AddComponentParameter(31, "Vertical", false);
                body.AddComponentParameter(32, "Align", false);
                body.AddComponentParameter(33, "Spacing", 3);
                body.AddAttribute(34, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<InputText>(35);
                    row.AddComponentParameter(36, "class", "text-input tw-w-full form-input");
                    row.AddComponentParameter(37, "Value", Model.UserName);
                    row.AddComponentParameter(38, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.UserName = value));
                    // InputText, like every InputBase, requires ValueExpression to identify the
                    // bound field in the EditContext and throws if it is missing. The same Value,
                    // ValueChanged and ValueExpression triple is repeated for each text input
                    // below.
                    row.AddComponentParameter(39, "ValueExpression", (Expression<Func<string>>)(() => Model.UserName));
                    row.CloseComponent();
                }));
                body.CloseComponent();

                body.OpenComponent<FlexLayout>(41);
                body.AddComponentParameter(42, "Vertical", false);
                body.AddComponentParameter(43, "Align", true);
                body.AddComponentParameter(44, "Spacing", 3);
                body.AddAttribute(45, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<FlexLayout>(46);
                    row.AddComponentParameter(47, "Vertical", true);
                    row.AddComponentParameter(48, "Align", false);
                    row.AddComponentParameter(49, "StyleClass", "w-100");
                    row.AddAttribute(50, "ChildContent", (RenderFragment)(cell =>
                    {
                        cell.OpenComponent<Label>(51);
                        cell.AddComponentParameter(52, "Value", "نام");
                        cell.CloseComponent();
                        cell.OpenComponent<InputText>(54);
                        cell.AddComponentParameter(55, "class", "text-input tw-w-full form-input");
                        cell.AddComponentParameter(56, "Value", Model.FirstName);
                        cell.AddComponentParameter(57, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.FirstName = value));
                        cell.AddComponentParameter(58, "ValueExpression", (Expression<Func<string>>)(() => Model.FirstName));
                        cell.CloseComponent();
                    }));
                    row.CloseComponent();

                    row.OpenComponent<FlexLayout>(60);
                    row.AddComponentParameter(61, "Vertical", true);
                    row.AddComponentParameter(62, "Align", false);
                    row.AddComponentParameter(63, "StyleClass", "w-100");
                    row.AddAttribute(64, "ChildContent", (RenderFragment)(cell =>
                    {
                        cell.OpenComponent<Label>(65);
                        cell.AddComponentParameter(66, "Value", "نام خانوادگی");
                        cell.CloseComponent();
                        cell.OpenComponent<InputText>(68);
                        cell.AddComponentParameter(69, "class", "text-input tw-w-full form-input");
                        cell.AddComponentParameter(70, "Value", Model.LastName);
                        cell.AddComponentParameter(71, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.LastName = value));
                        cell.AddComponentParameter(72, "ValueExpression", (Expression<Func<string>>)(() => Model.LastName));
                        cell.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                body.CloseComponent();

                body.OpenComponent<FlexLayout>(74);
                body.AddComponentParameter(75, "Vertical", false);
                body.AddComponentParameter(76, "Align", true);
                body.AddComponentParameter(77, "Spacing", 3);
                body.AddAttribute(78, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<FlexLayout>(79);
                    row.AddComponentParameter(80, "StyleClass", "w-100");
                    row.AddComponentParameter(81, "Vertical", true);
                    row.AddComponentParameter(82, "Align", false);
                    row.AddAttribute(83, "ChildContent", (RenderFragment)(cell =>
                    {
                        cell.OpenComponent<FlexLayout>(84);
                        cell.AddComponentParameter(85, "StyleClass", "w-50 m-2");
                        cell.AddAttribute(86, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<Label>(87);
                            // This label gets its text as child markup instead of a Value
                            // parameter like the other labels.
                            item.AddAttribute(88, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(89, "نقش ها")));
                            item.CloseComponent();
                        }));
                        cell.CloseComponent();
                        cell.OpenComponent<DropDown>(91);
                        cell.AddComponentParameter(92, "SelectItemClass", "text-input tw-w-full form-input ");
                        // DropList is the same list instance that OnInitializedAsync fills. The
                        // entries become visible on the render after initialization completes.
                        cell.AddComponentParameter(93, "Items", DropList);
                        // A pick goes to HandleItemSelected, which turns the chosen entry back
                        // into a RoleResponse and adds it as a chip.
                        cell.AddComponentParameter(94, "SelectedChanged", EventCallback.Factory.Create<DropdownItem>(this, HandleItemSelected));
                        cell.CloseComponent();
                    }));
                    row.CloseComponent();

                    row.OpenComponent<FlexLayout>(96);
                    row.AddComponentParameter(97, "StyleClass", "w-100");
                    row.AddComponentParameter(98, "Vertical", true);
                    row.AddComponentParameter(99, "Align", false);
                    row.AddAttribute(100, "ChildContent", (RenderFragment)(cell =>
                    {
                        cell.OpenComponent<ChipsBox<RoleResponse>>(101);
                        cell.AddComponentParameter(102, "GetDescription", (Func<RoleResponse, string>)(x => x.Title));
                        // The ChipsBox receives the RoleChips list itself, so roles added by
                        // HandleItemSelected show up on the next render.
                        cell.AddComponentParameter(103, "Items", RoleChips);
                        cell.AddComponentParameter(104, "LabelText", "نقش های انتخاب شده");
                        cell.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                body.CloseComponent();

                body.OpenComponent<FlexLayout>(106);
                body.AddComponentParameter(107, "Vertical", false);
                body.AddComponentParameter(108, "Align", true);
                body.AddComponentParameter(109, "Spacing", 3);
                body.AddAttribute(110, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<FlexLayout>(111);
                    row.AddComponentParameter(112, "Vertical", true);
                    row.AddComponentParameter(113, "Align", false);
                    row.AddComponentParameter(114, "StyleClass", "w-100");
                    row.AddAttribute(115, "ChildContent", (RenderFragment)(cell =>
                    {
                        cell.OpenComponent<Label>(116);
                        cell.AddComponentParameter(117, "Value", "کد ملی");
                        cell.CloseComponent();
                        cell.OpenComponent<InputText>(119);
                        cell.AddComponentParameter(120, "class", "text-input tw-w-full form-input");
                        cell.AddComponentParameter(121, "Value", Model.NationalCode);
                        cell.AddComponentParameter(122, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.NationalCode = value));
                        cell.AddComponentParameter(123, "ValueExpression", (Expression<Func<string>>)(() => Model.NationalCode));
                        cell.CloseComponent();
                    }));
                    row.CloseComponent();

                    row.OpenComponent<FlexLayout>(125);
                    row.AddComponentParameter(126, "Vertical", true);
                    row.AddComponentParameter(127, "Align", false);
                    row.AddComponentParameter(128, "StyleClass", "w-100");
                    row.AddAttribute(129, "ChildContent", (RenderFragment)(cell =>
                    {
                        cell.OpenComponent<Label>(130);
                        cell.AddComponentParameter(131, "Value", "ایمیل");
                        cell.CloseComponent();
                        cell.OpenComponent<InputText>(133);
                        cell.AddComponentParameter(134, "class", "text-input tw-w-full form-input");
                        cell.AddComponentParameter(135, "Value", Model.Email);
                        cell.AddComponentParameter(136, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Email = value));
                        cell.AddComponentParameter(137, "ValueExpression", (Expression<Func<string>>)(() => Model.Email));
                        cell.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                body.CloseComponent();

                body.AddMarkupContent(138, "<hr>");

                body.OpenComponent<FlexLayout>(139);
                body.AddComponentParameter(140, "StyleClass", "mt-2");
                body.AddAttribute(141, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<Button>(142);
                    row.AddComponentParameter(143, "Value", "ذخیره");
                    // The Update task runs as an EventCallback. Blazor re-renders when it first
                    // awaits, which is when Disabled and Loading pick up IsSaving as true, and
                    // again when the task finishes.
                    row.AddComponentParameter(144, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(Update)));
                    row.AddComponentParameter(145, "Disabled", IsSaving);
                    row.AddComponentParameter(146, "Loading", IsSaving);
                    row.CloseComponent();
                    row.OpenComponent<Button>(148);
                    row.AddComponentParameter(149, "Severity", "secondary");
                    row.AddComponentParameter(150, "Value", "بستن");
                    // OnClosing is invoked without an argument here, so the parent receives a null
                    // int? for a plain close.
                    row.AddComponentParameter(151, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(() => OnClosing.InvokeAsync())));
                    row.CloseComponent();
                }));
                body.CloseComponent();
            }));
            form.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// If validation fails, nothing is sent and OnClosing is not raised. The dialog stays open and
    /// shows the toast from CheckValidation.
    /// </summary>
    public async Task Update()
    {
        try
        {
            if (CheckValidation())
            {
                // Set only after validation passes, so a rejected input never flashes the loading
                // state.
                IsSaving = true;
                var result = await UpdateUser();
                if (result != null)
                {
                    // The success toast uses the username as it is in Model at save time. The
                    // parent is then told Ok and can close the dialog.
                    ToastService.Show("کاربر " + Model.UserName + " ویرایش شد.");
                    await OnClosing.InvokeAsync((int)DialogResult.Ok);
                }
                else
                {
                    // The parent gets 2 when the service returned no result. Update waits for
                    // the parent to handle it.
                    await OnClosing.InvokeAsync((int)DialogResult.Error);
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception from the service call is reported the same way as an empty result, as
            // Error.
            await OnClosing.InvokeAsync((int)DialogResult.Error);
        }
        finally
        {
            // Runs after every path, including a failed validation, so the save button is enabled
            // again for another attempt.
            IsSaving = false;
        }
    }

    public async Task<UpdateUserResponse> UpdateUser()
    {
        // The request copies Model field by field. Mobile and EndValidDate have no inputs in this
        // form, so they are sent with the values Model arrived with.
        var request = new UpdateUserRequest
        {
            Id = Model.Id,
            FirstName = Model.FirstName,
            LastName = Model.LastName,
            NationalCode = Model.NationalCode,
            Email = Model.Email,
            Mobile = Model.Mobile,
            UserName = Model.UserName,
            IsActive = Model.IsActive,
            EndValidDate = Model.EndValidDate
        };
        // The user's role set is replaced by whatever RoleChips holds at save time, sent as an
        // array of role ids.
        request.UserRoles = RoleChips.Select(item => item.Id).ToArray();
        
        return await _userService.UpdateAsync(request);
    }

    private Task HandleItemSelected(DropdownItem selectedItem)
    {
        // Both lookups parse the dropdown item's string id back into a Guid and match it against
        // Roles.Items, the list DropList was built from.
        SelectedRole = Roles.Items.Where(c => c.Id == Guid.Parse(selectedItem.Id)).Select(c => new DropdownItem { Id = c.Id.ToString(), Name = c.Title }).FirstOrDefault();
        var selectedRole = Roles.Items.Where(c => c.Id == Guid.Parse(selectedItem.Id)).FirstOrDefault();
        // Duplicates are detected by Id, not by reference. The seeded chips are new RoleResponse
        // copies, while this lookup returns objects from Roles.Items. For example, if the user
        // already has role A, picking A again adds nothing.
        if (!RoleChips.Any(c => c.Id == selectedRole.Id))
        {
            RoleChips.Add(selectedRole);
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// The two role requests run one after the other. Roles and DropList are filled before
    /// RoleChips, and the form shows the results on the render after this task completes.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        var rolesRequest = new GetRolePaginatedRequest();
        rolesRequest.Sorting = "Id";
        Roles = await _roleService.GetPaginatedAsync(rolesRequest);
        foreach (var item in Roles.Items)
        {
            // The role whose title equals this literal is kept in Roles but left out of DropList,
            // so it cannot be picked from the dropdown. It can still appear as a chip if the user
            // already has it.
            if (item.Title != "مشتری")
                DropList.Add(new DropdownItem { Id = item.Id.ToString(), Name = item.Title });
        }

        // The second request filters on Model.Id so that only the roles currently assigned to this
        // user come back.
        var userRolesRequest = new GetRolePaginatedRequest();
        userRolesRequest.Filter = new RoleFilter
        {
            UserId = Model.Id
        };
        userRolesRequest.Sorting = "Id";
        var userRoles = await _roleService.GetPaginatedAsync(userRolesRequest);
        foreach (var role in userRoles.Items)
        {
            // Each current role is copied into a new RoleResponse instead of being reused.
            // HandleItemSelected compares chips by Id for this reason.
            RoleChips.Add(new RoleResponse { Id = role.Id, Title = role.Title, IsActive = role.IsActive, 
                                             Description=role.Description, UsersCount=role.UsersCount, Users=role.Users, Resources=role.Resources});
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

    /// <summary>
    /// The checks run in order, and the first failure shows its toast and returns false. Only the
    /// national code and the username are checked here.
    /// </summary>
    public bool CheckValidation()
    {
        // A null national code is rejected before the length check, which would otherwise
        // dereference it.
        if (Model.NationalCode == null)
        {
            ToastService.Show("ورود کد ملی الزامی است");
            return false;
        }
        // The length must be exactly 10. For example, "12345" (length 5) fails here, and so does
        // an 11-character value.
        if (Model.NationalCode.Length < 10 || Model.NationalCode.Length > 10)
        {
            ToastService.Show("فرمت وارد شده برای کد ملی صحیح نیست.");
            return false;
        }
        // Every character must be a digit. For example, "12345abcde" passes the length check but
        // fails here.
        if (!Model.NationalCode.All(char.IsDigit))
        {
            ToastService.Show("فرمت وارد شده برای کد ملی صحیح نیست.");
            return false;
        }
        // A username equal to the empty string stops the save with its own message.
        if (Model.UserName == "")
        {
            ToastService.Show("ورود نام کاربری الزامی است.");
            return false;
        }
        return true;
    }

}
