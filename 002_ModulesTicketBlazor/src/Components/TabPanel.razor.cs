/*
 * Acts as one page of a TabView, received as a cascading value, which it joins on initialization
 * and leaves on disposal. Disposable panels put their content in the tree only while active and
 * enabled. Other panels always render it inside a section whose class switches between "block" and
 * "hidden".
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class TabPanel : BaseComponent, IDisposable
{
    /// <summary>
    /// Supplied by the CascadingValue that TabView renders around its child content, so a panel is
    /// meant to sit inside a TabView.
    /// </summary>
    [CascadingParameter] private TabView Parent { get; set; }

    [Parameter] public string Title { get; set; }

    [Parameter] public bool Enabled { get; set; } = true;

    [Parameter] public bool Disposable { get; set; }

	/// <summary>
	/// Compared with TabView.ActiveIndex to choose the initially active panel; it is not a position
	/// in the list.
	/// </summary>
	[Parameter] public int Index { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (Disposable)
        {
            if (Parent.ActiveTab == this && Enabled)
            {
                __builder.AddContent(0, ChildContent);
            }
        }
        else
        {
            __builder.OpenElement(1, "section");
            __builder.AddAttribute(2, "role", "tab");
            __builder.AddAttribute(3, "class", Parent.ActiveTab == this && Enabled ? "block" : "hidden");
            __builder.AddContent(4, ChildContent);
            __builder.CloseElement();
        }
    }

    protected override void OnInitialized() => Parent.AddPage(this);

    public void Dispose() => Parent.RemovePage(this);
}
