/*
 * Renders a profile dropdown card with a header showing the user's full name and role title,
 * followed by three clickable items and two DynamicDialog components. The items open the profile
 * dialog, open the change-password dialog, or log out. A click on a dialog item only flips a
 * visibility flag; each dialog receives its flag as Visibility and writes back through
 * VisibilityChanged, so the open state lives in this component. The profile dialog reports its
 * outcome through ProfileClose, and the password dialog closes by clearing its own flag.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Pages.Account.Profile;
using Modules.Ticket.Blazor.Services;
using Melvelin.Shared.Auth.Users;
using Melvelin.Ticketing.Core.Domain.Shared;

namespace Modules.Ticket.Blazor.Components;

public class ProfileContextMenu : ComponentBase
{
    [Inject]
    NavigationManager Router { get; set; }
    [Inject]
    AuthService authService { get; set; }
    /// <summary>
    /// Starts as an empty profile, so the header reads FullName from it when no user is passed.
    /// </summary>
    [Parameter]
    public ProfileResponse User { get; set; } = new ProfileResponse();

    [Parameter]
    public string RoleTitle { get; set; } = string.Empty;
    [Parameter]
    public bool IsCustomer { get; set; } = false;
    /// <summary>
    /// These two flags control the dialogs: a menu item sets one to true, and the dialog's
    /// VisibilityChanged or a closing callback sets it back to false.
    /// </summary>
    public bool VisibilityProfile { get; set; } = false;
    public bool VisibilityChangePassword { get; set; } = false;
    /// <summary>
    /// Raised while a logout request is pending.
    /// </summary>
    public bool Loggingout { get; set; } = false;
    /// <summary>
    /// Asks the auth service to log out and, on a true result, sends the browser to the login page.
    /// On a false result it stays on the current page and requests no navigation.
    /// </summary>
    async Task Logout()
    {
        Loggingout = true;
        if (await authService.Logout())
        {
            // The current address is appended, URL-encoded, so the login page can return the user
            // here.
            Router.NavigateTo("/Login?returnUrl=" + Uri.EscapeDataString(Router.Uri));
            Loggingout = false;
        }
    }
    /// <summary>
    /// Handles the profile dialog's result code by comparing it with DialogResult values cast to
    /// int. Error shows a toast with a fixed message; Ok and any other value, including null, do
    /// nothing further inside the switch. Every path then clears VisibilityProfile and calls
    /// StateHasChanged, so the dialog is re-rendered hidden.
    /// </summary>
    protected async Task ProfileClose(int? mode)
    {
        switch (mode)
        {
            case (int)DialogResult.Ok:
                VisibilityProfile = false;
                break;
            case (int)DialogResult.Error:
                ToastService.Show("با خطا مواجه شد");
                break;
        }
        VisibilityProfile = false;
        StateHasChanged();
    }

    /// <summary>
    /// The integer in each builder call is a sequence number that Blazor uses to match frames
    /// between renders. Each literal here appears once, so any new call needs a fresh constant
    /// rather than a reused or computed one. The valueless attributes named like "b-nxmkdjfza4"
    /// mark elements for this component's scoped stylesheet.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card w-12rem");
        builder.AddAttribute(2, "b-nxmkdjfza4");
        builder.OpenElement(3, "ol");
        builder.AddAttribute(4, "class", "p-0 m-0 bg-white border-round list-none moremenu");
        builder.AddAttribute(5, "b-nxmkdjfza4");

        builder.OpenElement(6, "li");
        builder.AddAttribute(7, "b-nxmkdjfza4");
        builder.OpenElement(8, "a");
        builder.AddAttribute(9, "role", "button");
        builder.AddAttribute(10, "class", "dropdown-item grid-action-menu-item align-items-center flex justify-content-center");
        builder.AddAttribute(11, "b-nxmkdjfza4");
        // A vertical FlexLayout stacks the name above the role title.
        builder.OpenComponent<FlexLayout>(12);
        builder.AddComponentParameter(13, "Vertical", true);
        builder.AddAttribute(14, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<Label>(15);
            content.AddComponentParameter(16, "Style", "font-size: 14px; color:#343A40 !important;");
            content.AddComponentParameter(17, "Value", User.FullName);
            content.CloseComponent();
            content.AddMarkupContent(18, "\r\n                    ");
            content.OpenComponent<Label>(19);
            content.AddComponentParameter(20, "Style", "color: #6C757D !important; font-size: 12px !important; font-weight:400;");
            content.AddComponentParameter(21, "Value", RoleTitle);
            content.CloseComponent();
        }));
        builder.CloseComponent();
        // These two calls close the anchor and then the list item. Every Open needs a matching
        // Close in reverse order, or the render tree is malformed.
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(22, "\r\n        <hr b-nxmkdjfza4>\r\n        ");

        builder.OpenElement(23, "li");
        builder.AddAttribute(24, "b-nxmkdjfza4");
        builder.OpenElement(25, "a");
        builder.AddAttribute(26, "role", "button");
        builder.AddAttribute(27, "class", " dropdown-item grid-action-menu-item align-items-center flex");
        // Opening the profile only sets the flag; the re-render that follows the event then passes
        // true to the dialog's Visibility.
        builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VisibilityProfile = true));
        builder.AddAttribute(29, "b-nxmkdjfza4");
        builder.OpenComponent<FlexLayout>(30);
        builder.AddComponentParameter(31, "Spacing", 2);
        builder.AddAttribute(32, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<UserCircleIcon>(33);
            content.CloseComponent();
            content.AddMarkupContent(34, "\r\n                    ");
            content.OpenComponent<Label>(35);
            content.AddComponentParameter(36, "StyleClass", "cursor-pointer");
            content.AddComponentParameter(37, "Value", "اطلاعات حساب کاربری");
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(38, "\r\n        ");

        builder.OpenElement(39, "li");
        builder.AddAttribute(40, "b-nxmkdjfza4");
        builder.OpenElement(41, "a");
        builder.AddAttribute(42, "role", "button");
        builder.AddAttribute(43, "class", "dropdown-item grid-action-menu-item align-items-center flex ");
        builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VisibilityChangePassword = true));
        builder.AddAttribute(45, "b-nxmkdjfza4");
        builder.OpenComponent<FlexLayout>(46);
        builder.AddComponentParameter(47, "Spacing", 2);
        builder.AddAttribute(48, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<LockIcon>(49);
            content.CloseComponent();
            content.AddMarkupContent(50, "\r\n                    ");
            content.OpenComponent<Label>(51);
            content.AddComponentParameter(52, "Value", "تغییر کلمه عبور");
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(53, "\r\n        ");

        builder.OpenElement(54, "li");
        builder.AddAttribute(55, "b-nxmkdjfza4");
        builder.OpenElement(56, "a");
        builder.AddAttribute(57, "role", "button");
        builder.AddAttribute(58, "class", "dropdown-item grid-action-menu-item align-items-center flex ");
        builder.AddAttribute(59, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Logout()));
        builder.AddAttribute(60, "b-nxmkdjfza4");
        builder.OpenComponent<FlexLayout>(61);
        builder.AddComponentParameter(62, "Spacing", 2);
        builder.AddAttribute(63, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<LogoutIcon>(64);
            content.CloseComponent();
            content.AddMarkupContent(65, "\r\n                    ");
            content.OpenComponent<Label>(66);
            content.AddComponentParameter(67, "Style", "font-size: 14px; color:#DC3545 !important;");
            content.AddComponentParameter(68, "Value", "خروج از حساب");
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // These calls close the ol and then the outer card div, ending the menu so the dialogs
        // below render as siblings of the card.
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(69, "\r\n\r\n\r\n");

        builder.OpenComponent<DynamicDialog>(70);
        builder.AddComponentParameter(71, "Style", "max-width: 60rem;");
        builder.AddComponentParameter(72, "Header", "اطلاعات حساب کاربری");
        builder.AddComponentParameter(73, "Maximizable", false);
        // Visibility paired with VisibilityChanged acts as a two-way binding. When the dialog
        // hides itself, the lambda copies false back into VisibilityProfile, so the next render
        // does not reopen it.
        builder.AddComponentParameter(74, "Visibility", VisibilityProfile);
        builder.AddComponentParameter(75, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => VisibilityProfile = value));
        builder.AddAttribute(76, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<ProfileUser>(77);
            content.AddComponentParameter(78, "IsCustomer", IsCustomer);
            // ProfileUser reports its result as a nullable int routed to ProfileClose, which hides
            // the dialog whatever the result.
            content.AddComponentParameter(79, "OnClosing", EventCallback.Factory.Create<int?>(this, new Func<int?, Task>(ProfileClose)));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(80, "\r\n");

        builder.OpenComponent<DynamicDialog>(81);
        builder.AddComponentParameter(82, "Header", "تغییر کلمه عبور");
        builder.AddComponentParameter(83, "Style", "max-width: 60rem; width:30% !important;");
        builder.AddComponentParameter(84, "BodytStyleClass", "p-3");
        builder.AddComponentParameter(85, "Maximizable", false);
        builder.AddComponentParameter(86, "Visibility", VisibilityChangePassword);
        builder.AddComponentParameter(87, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => VisibilityChangePassword = value));
        builder.AddAttribute(88, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<ChangePassword>(89);
            // OnClosing carries no result here, so any invocation simply clears the flag and hides
            // the dialog.
            content.AddComponentParameter(90, "OnClosing", EventCallback.Factory.Create(this, () => VisibilityChangePassword = false));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
