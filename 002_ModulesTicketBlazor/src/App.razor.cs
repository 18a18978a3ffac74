/*
 * Root component: it routes each URL to a page, and before each navigation, when a token is
 * stored, it fetches the current user's roles and keeps the first role's title in RoleTitle. The
 * Found content cascades that title as a string value around an AuthorizeRouteView. Routed pages
 * that take a string cascading parameter receive it, and users who are not authorized get
 * RedirectToLogin. Unknown URLs show a not-found message inside MainLayout. The toast and
 * confirmation pop-up components render beside the router on every page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using Modules.Ticket.Blazor;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout.MainLayout;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared.Components;
using Melvelin.Shared.Auth.Roles;
using System.Linq.Expressions;
using System.Reflection;

namespace Modules.Ticket.Blazor
{
    public class App : ComponentBase
    {
        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private IRoleService _roleService { get; set; }
        [Inject] private AuthService authService { get; set; }
        [Inject] private NavigationManager navigation { get; set; }
        /// <summary>
        /// Only GetUserRolesAsync sets this. It stays null until a role list has loaded, and it
        /// keeps its last value if a later load fails.
        /// </summary>
        public string RoleTitle { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The render tree is built by hand, and its fixed sequence numbers let the diff match
            // frames between renders. Keep each number tied to the same call when editing.
            builder.OpenComponent<Router>(0);
            builder.AddComponentParameter(1, "OnNavigateAsync", EventCallback.Factory.Create<NavigationContext>(this, OnRouterNavigationAsync));
            builder.AddComponentParameter(2, "AppAssembly", typeof(App).Assembly);
            // Found is a lambda that reads RoleTitle each time the Router renders it. A title
            // fetched in OnNavigateAsync therefore reaches the page without App calling
            // StateHasChanged.
            builder.AddAttribute(3, "Found", (RenderFragment<RouteData>)(routeData => foundBuilder =>
            {
                foundBuilder.OpenComponent<CascadingValue<string>>(4);
                foundBuilder.AddComponentParameter(5, "Value", RoleTitle);
                foundBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(cascadeBuilder =>
                {
                    cascadeBuilder.OpenComponent<AuthorizeRouteView>(7);
                    cascadeBuilder.AddComponentParameter(8, "RouteData", routeData);
                    cascadeBuilder.AddComponentParameter(9, "DefaultLayout", typeof(Layout.MainLayout.MainLayout));
                    cascadeBuilder.AddAttribute(10, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorizedBuilder =>
                    {
                        notAuthorizedBuilder.OpenComponent<RedirectToLogin>(11);
                        notAuthorizedBuilder.CloseComponent();
                    }));
                    cascadeBuilder.CloseComponent();
                }));
                foundBuilder.CloseComponent();
                foundBuilder.AddMarkupContent(12, "\r\n\r\n        ");
                // After each navigation, this moves focus to the first h1 of the new page.
                foundBuilder.OpenComponent<FocusOnNavigate>(13);
                foundBuilder.AddComponentParameter(14, "RouteData", routeData);
                foundBuilder.AddComponentParameter(15, "Selector", "h1");
                foundBuilder.CloseComponent();
            }));
            builder.AddAttribute(16, "NotFound", (RenderFragment)(notFoundBuilder =>
            {
                notFoundBuilder.OpenComponent<PageTitle>(17);
                notFoundBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(titleBuilder =>
                {
                    titleBuilder.AddContent(19, "Not found");
                }));
                notFoundBuilder.CloseComponent();
                notFoundBuilder.AddMarkupContent(20, "\r\n        ");
                notFoundBuilder.OpenComponent<LayoutView>(21);
                notFoundBuilder.AddComponentParameter(22, "Layout", typeof(Layout.MainLayout.MainLayout));
                notFoundBuilder.AddAttribute(23, "ChildContent", (RenderFragment)(layoutBuilder =>
                {
                    layoutBuilder.AddMarkupContent(24, "<p role=\"alert\">Sorry, there's nothing at this address.</p>");
                }));
                notFoundBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(25, "\r\n\r\n");
            // These components render outside the Router, so they stay mounted across page
            // changes.
            builder.OpenComponent<HandleToast>(26);
            builder.CloseComponent();
            builder.AddMarkupContent(27, "\r\n\r\n");
            builder.OpenComponent<PopUpConfirmation>(28);
            builder.CloseComponent();
        }

        /// <summary>
        /// The Router runs this on every navigation before it renders the new route. Without a
        /// stored token no role call is made, and RoleTitle keeps its previous value.
        /// </summary>
        private async Task OnRouterNavigationAsync(NavigationContext context)
        {
            if (await authService.HasToken())
            {
                await GetUserRolesAsync();
            }
        }

        public async Task GetUserRolesAsync()
        {
            try
            {
                // MaxResultCount of int.MaxValue with SkipCount 0 asks for every role in one page,
                // sorted by Id. The title taken below is therefore that of the first role by Id.
                GetCurrentUserRolesPaginatedRequest request = new GetCurrentUserRolesPaginatedRequest
                {
                    MaxResultCount = int.MaxValue,
                    SkipCount = 0,
                    Sorting = "Id",
                };
                GetRolePaginatedResponse userRoles = await _roleService.GetUserRolesAsync(request);
                // An empty Items list makes FirstOrDefault return null, so reading Title throws
                // and the catch below shows the error box.
                RoleTitle = userRoles.Items.FirstOrDefault().Title;
            }
            catch (Exception ex)
            {
                MessageBox.Error("خطا در دریافت اطلاعات کاربر");
            }
        }
    }
}
