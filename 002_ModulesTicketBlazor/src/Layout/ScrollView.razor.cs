/*
 * Wraps child content in a div with overflow auto, so it scrolls once its content exceeds the size
 * given through Style or StyleClass. The emitted style block also restyles WebKit scrollbars. Its
 * selectors are not scoped to .scroll-view, so they apply to the whole page once any ScrollView
 * renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Layout; 
public partial class ScrollView : ComponentBase 
{
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.AddMarkupContent(0, "<style>\r\n\t::-webkit-scrollbar {\r\n\t\twidth: 7px;\r\n\t\tborder-radius: 3px;\r\n\t\tbackground-color: #f0f0f0;\r\n\t}\r\n\r\n\t/* Track */\r\n\t::-webkit-scrollbar-track {\r\n\t\tbackground: #f0f0f0;\r\n\t}\r\n\r\n\t/* Handle */\r\n\t::-webkit-scrollbar-thumb {\r\n\t\tbackground: #888;\r\n\t}\r\n\r\n\t\t/* Handle on hover */\r\n\t\t::-webkit-scrollbar-thumb:hover {\r\n\t\t\tbackground: #555;\r\n\t\t\tcursor: grab;\r\n\t\t}\r\n\r\n\t\t::-webkit-scrollbar-thumb:focus {\r\n\t\t\tbackground: #555;\r\n\t\t\tcursor: grabbing;\r\n\t\t}\r\n\r\n\t\t::-webkit-scrollbar-thumb:active {\r\n\t\t\tbackground: #555;\r\n\t\t\tcursor: grabbing;\r\n\t\t}\r\n\r\n\t.scroll-view {\r\n\t\toverflow: auto;\r\n\t}\r\n\r\n</style>\r\n\r\n\r\n");
		__builder.OpenElement(1, "div");
		__builder.AddAttribute(2, "style", Style);
		// A trailing space follows scroll-view, and a null StyleClass leaves a leading one, giving
		// " scroll-view ".
		__builder.AddAttribute(3, "class", StyleClass + " scroll-view ");
		__builder.AddContent(4, ChildContent);
		__builder.CloseElement();
	}

	[Parameter]
	public RenderFragment? ChildContent { get; set; }

	[Parameter]
	public bool Vertical { get; set; }

	[Parameter]
	public string StyleClass { get; set; }

	[Parameter]
	public string Style { get; set; }
}
