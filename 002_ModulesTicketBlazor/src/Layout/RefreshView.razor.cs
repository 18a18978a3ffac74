/*
 * Wraps child content in a relatively positioned div and pins a footer button to its bottom edge
 * that asks the parent to refresh. The parent owns the Refreshing flag. While it is true the
 * button shows a spinner and clicks are ignored; otherwise the button shows a chevron and invokes
 * OnRefresh.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Modules.Ticket.Blazor.Components;

namespace Modules.Ticket.Blazor.Layout; 
public partial class RefreshView : ComponentBase
{
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.AddMarkupContent(0, "<style>\r\n    .refresh-view {\r\n        position: relative;\r\n        width: 100%;\r\n    }\r\n\r\n    .refresh-view footer {\r\n        position: absolute;\r\n        bottom: 0;\r\n        display: flex;\r\n        left: 0;\r\n        width: 100%;\r\n        justify-content: center;\r\n    }\r\n</style>\r\n\r\n\r\n");
		__builder.OpenElement(1, "div");
		__builder.AddAttribute(2, "style", Style);
		// A null StyleClass concatenates as empty, giving " refresh-view".
		__builder.AddAttribute(3, "class", StyleClass + " refresh-view");
		__builder.AddContent(4, ChildContent);
		__builder.AddMarkupContent(5, "\r\n    ");
		__builder.OpenElement(6, "footer");
		__builder.OpenElement(7, "button");
		__builder.AddAttribute(8, "title", "بروزرسانی");
		// Creating the callback with this as receiver makes Blazor re-render this component after
		// the handler's task completes.
		__builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRefreshButtonClick));
		__builder.AddAttribute(10, "class", "mb-1 card-toolbar-button");
		if (Refreshing)
		{
			__builder.OpenComponent<Spinner>(11);
			__builder.AddComponentParameter(12, "Color", "#606263");
			__builder.CloseComponent();
		}
		else
		{
			__builder.OpenComponent<ChevronDownIcon>(13);
			__builder.CloseComponent();
		}
		__builder.CloseElement();
		__builder.CloseElement();
		__builder.CloseElement();
	}

	[Parameter]
	public string Style { get; set; }

	[Parameter]
	public string StyleClass { get; set; }

	[Parameter]
	public bool Refreshing { get; set; }

	[Parameter]
	public RenderFragment ChildContent { get; set; }

	[Parameter]
	public EventCallback OnRefresh { get; set; }

	/// <summary>
	/// The OnRefresh task is awaited, so any exception from the callback surfaces here. Refreshing
	/// must be set by the parent to block repeated clicks.
	/// </summary>
	private async Task OnRefreshButtonClick()
	{
		// Refreshing is checked when the click is handled, so the guard depends on the parent
		// having already pushed true down.
		if (!Refreshing)
		{
			// With no OnRefresh bound, InvokeAsync completes without doing anything.
			await OnRefresh.InvokeAsync();
		}
	}
}
