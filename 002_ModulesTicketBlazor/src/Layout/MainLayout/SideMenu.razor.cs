/*
 * Renders the sidebar: a logo and a column of NavLinks whose visibility depends on a role title
 * cascaded from an ancestor. The RoleTitle setter turns that title into four boolean flags, and
 * BuildRenderTree reads only the manager and admin flags to decide which links to emit. The
 * tickets link is always rendered. The base-info link needs the support-manager or admin flag, and
 * the users link sits inside that branch and also needs the admin flag.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Services;
using System;
using System.Collections.Generic;

namespace Modules.Ticket.Blazor.Layout.MainLayout;

public partial class SideMenu : ComponentBase 
{
    [Inject]
    private AuthService authService { get; set; } 

    [Inject]
    private StateService StateService { get; set; }

    public List<IDisposable> Subscriptions { get; set; } = new List<IDisposable>();


    public bool IsCustomer { get; set; }
    public bool IsSupport { get; set; }
    public bool IsSupportManager { get; set; }
    public bool IsAdmin { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sidebar shadow-1");
        __builder.AddMarkupContent(2, "<div class=\"logo\"><img src=\"assets/images/logo-min.png\"></div>\r\n    ");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "menu justify-content-start");
        __builder.OpenComponent<NavLink>(5);
        __builder.AddComponentParameter(6, "ActiveClass", "active-menu");
        // Prefix matching applies active-menu whenever the current URI starts with this link's
        // href, not only on an exact match.
        __builder.AddComponentParameter(7, "Match", NavLinkMatch.Prefix);
        __builder.AddComponentParameter(8, "href", "/Ticketing?CurrentPage=1&BucketSize=30");
        __builder.AddAttribute(9, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(10, "span");
            __builder2.OpenComponent<ChatMessageBubble>(11);
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(12, "\r\n            تیکت ها\r\n        ");
        }));
        __builder.CloseComponent();
        // Only IsSupportManager and IsAdmin affect rendering; IsCustomer and IsSupport are
        // computed in the setter but not read in this method.
        if (IsSupportManager || IsAdmin)
        {
            __builder.OpenComponent<NavLink>(13);
            __builder.AddComponentParameter(14, "ActiveClass", "active-menu");
            __builder.AddComponentParameter(15, "Match", NavLinkMatch.Prefix);
            __builder.AddComponentParameter(16, "href", "/Base-Info?CurrentPage=1&BucketSize=30");
            __builder.AddAttribute(17, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenElement(18, "span");
                __builder2.OpenComponent<BulletListIcon>(19);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(20, "\r\n                اطلاعات پایه\r\n            ");
            }));
            __builder.CloseComponent();
            // Because this check is nested in the manager-or-admin branch, a support manager sees
            // base info but not users, while an admin sees both.
            if (IsAdmin)
            {
                __builder.OpenComponent<NavLink>(21);
                __builder.AddComponentParameter(22, "ActiveClass", "active-menu");
                __builder.AddComponentParameter(23, "Match", NavLinkMatch.Prefix);
                __builder.AddComponentParameter(24, "href", "/users?CurrentPage=1&BucketSize=30");
                __builder.AddAttribute(25, "ChildContent", (RenderFragment)(__builder2 =>
                {
                    __builder2.OpenElement(26, "span");
                    __builder2.OpenComponent<UsersIcon>(27);
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(28, "\r\n                    کاربران\r\n                ");
                }));
                __builder.CloseComponent();
            }
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }

    #region Properties

    private string roleTitle;
    [CascadingParameter]
    public string RoleTitle
    {
        get { return roleTitle; }
        // Null and unchanged values are ignored, so a cascading null keeps the last role and its
        // flags, and a repeated title skips recomputing. A new title sets each flag by exact
        // string equality, so at most one flag is true, and a title that matches none of the
        // literals clears all four.
        set
        {
            if (value != null && roleTitle != value)
            {
                roleTitle = value;
                IsCustomer = roleTitle == "مشتری";
                IsSupport = roleTitle == "پشتیبان";
                IsSupportManager = roleTitle == "مدیر پشتیبانی";
                IsAdmin = roleTitle == "مدیر سیستم";
            }
        }
    }
	#endregion
}
