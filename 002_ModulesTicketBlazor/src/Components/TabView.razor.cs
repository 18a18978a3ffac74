/*
 * Hosts TabPanel children by cascading itself to its child content, so each panel registers
 * through AddPage and leaves through RemovePage. It draws one button per enabled registered panel
 * above a ScrollView holding the content. ActiveTab is the shared state: buttons compare against
 * it for their highlight class and panels compare against it to decide visibility. A click runs
 * ActivateTab, which sets ActiveTab, awaits OnTabActivated, then re-renders. Each registration
 * re-runs ChangeActiveTab with ActiveIndex, so the active panel is recomputed as panels arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class TabView : BaseComponent
{
	/// <summary>
	/// Inline style applied only to the container of the "SelectButton" layout.
	/// </summary>
	[Parameter]
	public string ourstyle { get; set; }
	[Parameter]
	public string ScrollViewStyle { get; set; }

	[Parameter]
	public string ScrollViewStyleClass { get; set; }

	/// <summary>
	/// "SelectButton" draws a segmented button group; any other value draws the underlined tab
	/// strip.
	/// </summary>
	[Parameter] public string TabLayout { get; set; } = "Tab";
	/// <summary>
	/// Not a parameter; written by ChangeActiveTab and ActivateTab, and read by each panel when it
	/// renders.
	/// </summary>
	public TabPanel ActiveTab { get; set; }

    [Parameter] public int ActiveIndex { get; set; } = 0;


    [Parameter] public EventCallback<TabPanel> OnTabActivated { get; set; }

    /// <summary>
    /// Filled in the order panels initialize, which is also the order their buttons appear.
    /// </summary>
    public List<TabPanel> TabPanels { get; set; } = new();
    
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<style>\r\n\r\n\t.select-button-container {\r\n\t\tborder: 1px solid #dee2e6;\r\n\t\tbackground-color: #e9ecef;\r\n\t\tdisplay: flex;\r\n\t\tpadding: 4px;\r\n\t\tborder-radius: 4px;\r\n\t\twidth: max-content;\r\n\t}\r\n\r\n\t.select-button {\r\n\t\tcolor: #495057;\r\n\t\tpadding: 4px 8px;\r\n\t\ttransition: all 200ms ease-in-out;\r\n\t\tbackground-color: transparent;\r\n\t}\r\n\r\n\t.active-select-button {\r\n\t\tcolor: #0d6efd !important;\r\n\t\tbackground-color: #e5f0ff !important;\r\n\t\tbox-shadow: rgba(149, 157, 165, 0.2) 0px 8px 24px;\r\n\t}\r\n\r\n\t.tab-button {\r\n\t\tcolor: #495057;\r\n\t}\r\n\r\n\t.active-tab-button {\r\n\t\tfont-weight: 700;\r\n\t\tcolor: #343a40;\r\n\t\tborder-bottom-width: 5px;\r\n\t\tborder-bottom-style: solid;\r\n\t\tborder-bottom-color: #3d8bfd;\r\n\t}\r\n</style>");
        if (TabLayout == "SelectButton")
        {
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "style", ourstyle);
            __builder.AddAttribute(3, "class", "select-button-container");
            // Disabled panels stay registered but get no button. Each foreach iteration has its
            // own loop variable, so every lambda activates the panel of its own button.
            foreach (var TabPanel in TabPanels)
            {
                if (TabPanel.Enabled)
                {
                    __builder.OpenElement(4, "button");
                    __builder.AddAttribute(5, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => ActivateTab(TabPanel)));
                    // StyleClass is inherited from BaseComponent and added to every select button
                    // ahead of the fixed classes.
                    __builder.AddAttribute(6, "class", StyleClass + " select-button " + ((ActiveTab == TabPanel) ? "active-select-button" : ""));
                    __builder.AddContent(7, TabPanel.Title);
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "flex border-bottom-1 border-300 w-full");
            foreach (var TabPanel in TabPanels)
            {
                if (TabPanel.Enabled)
                {
                    __builder.OpenElement(10, "button");
                    __builder.AddAttribute(11, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => ActivateTab(TabPanel)));
                    __builder.AddAttribute(12, "class", "p-2 " + ((ActiveTab == TabPanel) ? "active-tab-button" : "tab-button"));
                    __builder.AddContent(13, TabPanel.Title);
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();
        }
        __builder.OpenElement(14, "section");
        __builder.OpenComponent<Layout.ScrollView>(15);
        __builder.AddComponentParameter(16, "Style", ScrollViewStyle);
        __builder.AddComponentParameter(17, "StyleClass", ScrollViewStyleClass);
        __builder.AddAttribute(18, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            // The cascade sits inside the ScrollView so that panels placed in ChildContent receive
            // this TabView as their Parent.
            __builder2.OpenComponent<CascadingValue<TabView>>(19);
            __builder2.AddComponentParameter(20, "Value", this);
            __builder2.AddComponentParameter(21, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.AddContent(22, ChildContent);
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    /// <summary>
    /// The callback is awaited, so the re-render below waits for handlers of OnTabActivated and
    /// their errors reach the click.
    /// </summary>
    private async Task ActivateTab(TabPanel Tab)
    {
        ActiveTab = Tab;
        await OnTabActivated.InvokeAsync(Tab);
        StateHasChanged();
    }

    internal void AddPage(TabPanel Tab)
    {
        TabPanels.Add(Tab);
		// Example: with ActiveIndex 2 and panels of Index 0 then 2, the first registration finds
		// no match and activates the first panel; the second registration matches Index 2 and
		// switches to it.
		ChangeActiveTab(ActiveIndex);
		StateHasChanged();
    }

    /// <summary>
    /// Called as a panel is disposed, so its button goes with it.
    /// </summary>
    internal void RemovePage(TabPanel Tab)
    {
        TabPanels.Remove(Tab);
        StateHasChanged();
    }

    /// <summary>
    /// The match uses the index argument against each panel's Index, falling back to the first
    /// registered panel when none matches.
    /// </summary>
    public void ChangeActiveTab(int index = 0)
	{
			// For example, index 5 with panels of Index 0 and 1 matches nothing, so the first
			// registered panel becomes active.
			ActiveTab=TabPanels?.FirstOrDefault(c => c.Index == index) ?? TabPanels?[0];
		StateHasChanged();
	}

}
