/*
 * Shows the Legend content and, while Visibility is true, an absolutely placed Overlay panel under
 * it together with a transparent full-screen backdrop. The backdrop sits at z-index 4 under the
 * panel's 5. A click anywhere outside the panel therefore lands on the backdrop, which hides the
 * panel and reports false through VisibilityChanged for two-way binding.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Modules.Ticket.Blazor.Components;
public class OverlayPanel : ComponentBase
{
	[Parameter]
	public string StyleClass { get; set; }
	[Parameter]
	public string Style { get; set; }
	[Parameter]
	public string OverlayStyleClass { get; set; }
	[Parameter]
	public string OverlayStyle { get; set; }

	bool _IsOverlayClicked { get; set; }




	[Parameter]
	public RenderFragment Legend { get; set; }

	[Parameter]
	public bool Modal { get; set; }

	[Parameter]
	public RenderFragment Overlay { get; set; }

	[Parameter]
	public bool _Visibility { get; set; }
	/// <summary>
	/// Reads and writes _Visibility, so a parent can set either parameter.
	/// </summary>
	[Parameter]
	public bool Visibility
	{
		get
		{
			return _Visibility;
		}
		set
		{
			_Visibility = value;
		}
	}

	[Parameter]
	public EventCallback<bool> VisibilityChanged { get; set; }
	void _OnModalClicked()
	{
		// Set locally first so the re-render after the click hides the panel even when the parent
		// does not bind VisibilityChanged; the callback itself is not awaited.
		Visibility = false;
		VisibilityChanged.InvokeAsync(Visibility);
	}


	/// <summary>
	/// Gates the backdrop; nothing in this component sets it to false, so the backdrop appears
	/// whenever the panel does.
	/// </summary>
	bool ShowModal { get; set; } = true;

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.AddMarkupContent(0, "<style>\r\n    .legend {\r\n        position: relative;\r\n        display: flex;\r\n        justify-content: center;\r\n    }\r\n    \r\n    .overlay {\r\n        margin-top: 2px;\r\n        position: absolute;\r\n        background-color: #fff;\r\n        border-radius: 4px;\r\n        box-shadow: rgba(0, 0, 0, 0.24) 0px 3px 8px;\r\n        border: 1px solid #dedede;\r\n        width: max-content;\r\n        z-index: 5;\r\n    }\r\n\r\n    .overlay-backdrop {\r\n        width: 100%;\r\n        height: 100vh;\r\n        position: fixed;\r\n        top: 0;\r\n        left: 0;\r\n        background-color: rgba(0,0,0,0);\r\n        z-index: 4;\r\n    }\r\n</style>\r\n\r\n\r\n");
		__builder.OpenElement(1, "div");
		__builder.AddAttribute(2, "class", "overlayPanel " + StyleClass);
		__builder.AddAttribute(3, "style", Style);
		__builder.OpenElement(4, "div");
		__builder.AddAttribute(5, "class", "legend");
		__builder.AddContent(6, Legend);
		if (Visibility)
		{
			__builder.OpenElement(7, "div");
			__builder.AddAttribute(8, "style", OverlayStyle);
			__builder.AddAttribute(9, "class", OverlayStyleClass + " overlay");
			__builder.AddContent(10, Overlay);
			__builder.CloseElement();
			if (ShowModal)
			{
				__builder.OpenElement(11, "div");
				__builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _OnModalClicked));
				__builder.AddAttribute(13, "class", "overlay-backdrop");
				__builder.CloseElement();
			}

		}
		__builder.CloseElement();
		__builder.CloseElement();
	}
}
