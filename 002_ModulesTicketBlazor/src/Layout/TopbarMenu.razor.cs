/*
 * Renders the top header: a title, a license-download badge shown only to customers, and a profile
 * area whose avatar toggles a context menu. On initialization it reads the user id from storage,
 * loads the profile, and then probes the license endpoint, awaiting each step in turn; the profile
 * and license steps call their services only when a token exists. The cascaded RoleTitle sets the
 * customer and support flags, which pick the avatar icon and decide whether the badge appears.
 * ExistLicense greys out the badge when no license could be fetched. Load and download errors are
 * reported through MessageBox rather than rethrown.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.JSInterop;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Interfaces;
using Modules.Ticket.Blazor;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Utilities;
using Newtonsoft.Json;
using Melvelin.Shared;
using Melvelin.Shared.Auth.Roles;
using Melvelin.Shared.Auth.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reactive.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Volo.Abp;

namespace Modules.Ticket.Blazor.Layout;
public partial class TopbarMenu : ComponentBase
{
    [Inject]
    NotificationService Notification { get; set; }

    [Inject]
    private AuthService authService { get; set; }

    [Inject]
    private IJSRuntime Js { get; set; }

    [Inject]
    ILicenseDataService _licenseData { get; set; }

    [Inject]
    IProfileService _profileService { get; set; }

    [Inject]
    IUserService _userService { get; set; }

    [Inject]
    IWebStorageManager _webStorage { get; set; }

    [Inject]
    NavigationManager Router { get; set; }

    [Inject]
    private StateService StateService { get; set; }

    public List<IDisposable> Subscriptions { get; set; } = new List<IDisposable>();

    /// <summary>
    /// Although this is a parameter, the RoleTitle setter overwrites it, and IsSupport, whenever a
    /// new non-null title cascades in.
    /// </summary>
    [Parameter]
    public bool IsCustomer { get; set; }
    [Parameter]
    public bool IsSupport { get; set; }

    /// <summary>
    /// Drives the OverlayPanel's Visibility. Clicking the profile legend toggles it, and the panel
    /// writes it back through VisibilityChanged.
    /// </summary>
    public bool ShowMoreMenu { get; set; } = false;

    /// <summary>
    /// Starts true, so the badge is drawn enabled until InitializeLicenseButton finishes. It
    /// becomes false when the probe returns null, returns a non-OK status, or throws.
    /// </summary>
    public bool ExistLicense { get; set; } = true;

    public Guid UserId { get; set; } = Guid.Empty;

    /// <summary>
    /// Starts as an empty ProfileResponse so the header and context menu can render before the
    /// profile arrives; a failed load leaves this placeholder in place.
    /// </summary>
    public ProfileResponse User { get; set; } = new ProfileResponse();

    private GetRolePaginatedResponse RoleResponse { get; set; } = new GetRolePaginatedResponse { };

    private string roleTitle;
    [CascadingParameter]
    public string RoleTitle
    {
        get { return roleTitle; }
        set
        {
            // Null and repeated titles are ignored. A new title sets each flag by exact string
            // equality, so a title that matches neither literal clears both.
            if (value != null && roleTitle != value)
            {
                roleTitle = value;
                IsCustomer = roleTitle == "مشتری";
                IsSupport = roleTitle == "پشتیبان";
            }
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<style>\r\n    .disabled-license {\r\n        background-color: darkgray !important;\r\n        stroke: #616161 !important;\r\n        cursor: not-allowed;\r\n    }\r\n\r\n        .disabled-license .div {\r\n            color: #616161 !important;\r\n        }\r\n</style>\r\n");
        __builder.OpenElement(1, "div");
        __builder.AddAttribute(2, "class", "header shadow-1");
        __builder.OpenElement(3, "div");
        __builder.OpenComponent<FlexLayout>(4);
        __builder.AddComponentParameter(5, "Spacing", 4);
        __builder.AddAttribute(6, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.AddMarkupContent(7, "<label class=\"title\">\r\n                سامانه مدیریت تیکت\r\n            </label>");
            if (IsCustomer)
            {
                __builder2.OpenElement(8, "button");
                __builder2.AddAttribute(9, "class", "mb-1 ");
                // The button has no disabled state, so it stays clickable when ExistLicense is
                // false; DownloadLicense then shows its own warning if no license comes back.
                __builder2.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DownloadLicense));
                __builder2.OpenComponent<FlexLayout>(11);
                __builder2.AddComponentParameter(12, "Style", "background-color:#DCF2FA;");
                // Without a license the inner FlexLayout gets disabled-license, whose style block
                // above forces a grey background and stroke; the Label colour below switches to
                // the same grey.
                __builder2.AddComponentParameter(13, "StyleClass", "badge " + (ExistLicense ? "" : "disabled-license"));
                __builder2.AddAttribute(14, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenElement(15, "span");
                    __builder3.OpenComponent<DownloadIcon>(16);
                    __builder3.AddComponentParameter(17, "Color", "#0087B8");
                    __builder3.AddComponentParameter(18, "StyleClass", ExistLicense ? "" : "disabled-license");
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(19, "\r\n                        ");
                    __builder3.OpenComponent<Label>(20);
                    __builder3.AddComponentParameter(21, "Style", "color:#" + (ExistLicense ? "0087B8 " : "616161") + "!important;font-weight:700;");
                    __builder3.AddComponentParameter(22, "Value", "دانلود لایسنس");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(23, "\r\n\r\n    ");
        __builder.OpenComponent<FlexLayout>(24);
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<OverlayPanel>(26);
            __builder2.AddComponentParameter(27, "OverlayStyle", "top: 50px;left: 14px; z-index:10 !important;");
            __builder2.AddComponentParameter(28, "Visibility", ShowMoreMenu);
            // Writes the panel's reported visibility back into ShowMoreMenu, keeping the two-way
            // binding in step with the toggle on the legend below.
            __builder2.AddComponentParameter(29, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { ShowMoreMenu = value; }));
            __builder2.AddAttribute(30, "Legend", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenElement(31, "div");
                __builder3.AddAttribute(32, "class", "header__profile cursor-pointer flex align-items-center gap-2");
                __builder3.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { ShowMoreMenu = !ShowMoreMenu; }));
                __builder3.OpenComponent<Avatar>(34);
                __builder3.AddAttribute(35, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    // The icon follows the flags in order: customer first, then support, and
                    // otherwise a generic user icon sized 36 by 36, which also covers managers,
                    // admins and an unset role.
                    if (IsCustomer)
                    {
                        __builder4.OpenComponent<CustomerUserIcon>(36);
                        __builder4.CloseComponent();
                    }
                    else if (IsSupport)
                    {
                        __builder4.OpenComponent<SupportUserIcon>(37);
                        __builder4.CloseComponent();
                    }
                    else
                    {
                        __builder4.OpenComponent<UserCircleIcon>(38);
                        __builder4.AddComponentParameter(39, "Width", "36");
                        __builder4.AddComponentParameter(40, "Height", "36");
                        __builder4.CloseComponent();
                    }
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(41, "\r\n                    ");
                __builder3.OpenElement(42, "div");
                __builder3.AddAttribute(43, "class", "flex align-items-start flex-column  ");
                __builder3.OpenElement(44, "div");
                __builder3.AddAttribute(45, "class", "header__profile__user font-bold ");
                // The null-conditional covers a null User before the profile loads or after a
                // failed load.
                __builder3.AddContent(46, User?.FullName);
                __builder3.CloseElement();
                __builder3.AddMarkupContent(47, "\r\n                        ");
                __builder3.OpenElement(48, "div");
                __builder3.AddAttribute(49, "class", "header__profile__user text-400");
                // Reads the backing field, so the role line stays blank until a non-null title has
                // cascaded in.
                __builder3.AddContent(50, roleTitle);
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.CloseElement();
            }));
            __builder2.AddAttribute(51, "Overlay", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<ProfileContextMenu>(52);
                __builder3.AddComponentParameter(53, "IsCustomer", IsCustomer);
                __builder3.AddComponentParameter(54, "User", User);
                __builder3.AddComponentParameter(55, "RoleTitle", RoleTitle);
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        // The user id is awaited first, and the profile and license calls then run one after the
        // other, so a slow profile request delays the license probe.
        UserId = await authService.GetUserIdFromStorage();

        await GetProfileAsync();

        await InitializeLicenseButton();
    }

    private async Task GetProfileAsync()
    {
        try
        {
            // Without a token no request is made, and User keeps its placeholder.
            if (await authService.HasToken())
            {
                User = await _profileService.GetProfile(new ProfileRequest());
            }
        }
        catch
        {
            // Any exception, including one thrown by HasToken, is reduced to this message, and
            // User is left unchanged.
            MessageBox.Error("خطا در دریافت اطلاعات پروفایل");
        }
    }

    [Parameter]
    public EventCallback<Guid> OnProfileClicked { get; set; }


    private async Task InitializeLicenseButton()
    {
        try
        {
            // Without a token ExistLicense keeps its current value, which is true on first load,
            // so the badge renders enabled.
            if (await authService.HasToken())
            {
                // Makes the same call as DownloadLicense, with Guid.Empty as its argument, and
                // uses only the response status.
                var message = await _licenseData.DownloadLicence(Guid.Empty);

                // A null response, or any status other than 200 (for example 204 or 404), counts
                // as no license.
                if (message == null || message.StatusCode != (System.Net.HttpStatusCode.OK))
                {
                    ExistLicense = false;
                    return;
                }
                ExistLicense = true;
            }
        }
        catch (Exception) { ExistLicense = false; }
    }
    private async Task DownloadLicense()
    {
        try
        {
            // Unlike the probe, this runs without a HasToken check and calls the service again
            // rather than reusing the earlier response.
            var result = await _licenseData.DownloadLicence(Guid.Empty);

            // Applies the same null-or-non-OK test as the probe, but answers with a warning and
            // leaves ExistLicense unchanged.
            if (result == null || result.StatusCode != (System.Net.HttpStatusCode.OK))
            {
                MessageBox.Warn("در حال حاضر لایسنسی برای شما وجود ندارد");
                return;
            };

            var byteArray = await result.Content.ReadAsByteArrayAsync();

            string contentType = "";
            // Content-Type is a content header, so it is looked up on Content.Headers; when it is
            // absent, an empty string is passed to the script.
            if (result.Content.Headers.TryGetValues("Content-Type", out var values))
            {
                contentType = values.FirstOrDefault();
            }

            // The file name uses local time down to the minute, for example
            // Melvelin_240315_0930.zip, so two downloads in the same minute get the same name.
            await Js.InvokeVoidAsync("downloadFile", $"Melvelin_{DateTime.Now:yyMMdd_HHmm}.zip", contentType, byteArray);
        }
        catch
        {
            // Network failures and script errors both end up here and share one message.
            MessageBox.Error("خطا هنگام دریافت اطلاعات لایسنس");
        }

    }
}
