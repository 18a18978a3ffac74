/*
 * Renders a menu as a styled list with one entry per item in Model, each showing an icon class and
 * a label. Items with a RouterLink become NavLink links to that address. Items without one become
 * clickable blocks whose click sets the item's Trriger flag to true. Model must be non-null when
 * rendering, since the loop reads it without a check.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

namespace Modules.Ticket.Blazor.Components;
public class Menu : ComponentBase
{
	[Parameter]
	public List<Models.MenuItem> Model { get; set; }
	[Parameter]
	public string StyleClass { get; set; }
	[Parameter]
	public string Style { get; set; }
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.AddMarkupContent(0, "<style>\r\n\t.menu {\r\n\t\tpadding: 0.25rem 0.25rem;\r\n\t\tbackground: #ffffff;\r\n\t\tcolor: #334155;\r\n\t\tborder-radius: 6px;\r\n\t\twidth: 12.5rem;\r\n\t}\r\n\r\n\t.menu-list {\r\n\t\tpadding: 0;\r\n\t\tmargin: 0;\r\n\t}\r\n\r\n\t.menu-item {\r\n\t\tlist-style-type: none;\r\n\t}\r\n\r\n\t.menuitem-content {\r\n\t\tcolor: #334155;\r\n\t\ttransition: background-color 0.2s, color 0.2s, border-color 0.2s, box-shadow 0.2s, outline-color 0.2s;\r\n\t\tborder-radius: 4px;\r\n\t}\r\n\r\n\t.menuitem-link {\r\n\t\tcolor: #334155;\r\n\t\tpadding: 0.5rem 0.75rem;\r\n\t\tuser-select: none;\r\n\t\tcursor: pointer;\r\n\t\tdisplay: flex;\r\n\t\talign-items: center;\r\n\t\ttext-decoration: none;\r\n\t\toverflow: hidden;\r\n\t\tposition: relative;\r\n\t}\r\n</style>\r\n\r\n");
		__builder.OpenElement(1, "div");
		__builder.AddAttribute(2, "style", Style);
		// A null StyleClass concatenates as empty, giving " menu".
		__builder.AddAttribute(3, "class", StyleClass + " menu");
		__builder.OpenElement(4, "ul");
		__builder.AddAttribute(5, "role", "menu");
		__builder.AddAttribute(6, "class", "menu-list");
		foreach (Models.MenuItem item in Model)
		{
			__builder.OpenElement(7, "li");
			__builder.AddAttribute(8, "class", "menu-item");
			__builder.AddAttribute(9, "role", "menuitem");
			__builder.OpenElement(10, "div");
			__builder.AddAttribute(11, "class", "menuitem-content");
			// Only a null RouterLink picks the click branch; an empty string still renders a
			// NavLink.
			if (item.RouterLink != null)
			{
				__builder.OpenComponent<NavLink>(12);
				__builder.AddComponentParameter(13, "class", "menuitem-link");
				__builder.AddComponentParameter(14, "href", item.RouterLink);
				// The fragment closes over this iteration's item, so each link shows its own icon
				// and label when NavLink renders it later.
				__builder.AddAttribute(15, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder2)
				{
					__builder2.OpenElement(16, "span");
					__builder2.AddAttribute(17, "class", "menuitem-icon " + item.Icon);
					__builder2.CloseElement();
					__builder2.AddMarkupContent(18, "\r\n\t\t\t\t\t\t\t");
					__builder2.OpenElement(19, "span");
					__builder2.AddAttribute(20, "class", "menuitem-text");
					__builder2.AddContent(21, item.Label);
					__builder2.CloseElement();
				});
				__builder.CloseComponent();
			}
			else
			{
				__builder.OpenElement(22, "div");
				__builder.AddAttribute(23, "class", "menuitem-link");
				// The handler only changes the model object and raises no callback of its own.
				// Because the callback targets this component, the menu re-renders after each
				// click.
				__builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, delegate (MouseEventArgs e)
				{
					item.Trriger = true;
				}));
				__builder.OpenElement(25, "span");
				__builder.AddAttribute(26, "class", "menuitem-icon " + item.Icon);
				__builder.CloseElement();
				__builder.AddMarkupContent(27, "\r\n\t\t\t\t\t\t\t");
				__builder.OpenElement(28, "span");
				__builder.AddAttribute(29, "class", "menuitem-text");
				__builder.AddContent(30, item.Label);
				__builder.CloseElement();
				// Closes the clickable block; the two closes after the branch end the content div
				// and the li.
				__builder.CloseElement();
			}
			__builder.CloseElement();
			__builder.CloseElement();
		}
		__builder.CloseElement();
		__builder.CloseElement();
	}
}
