/*
 * Lists each string in Messages in its own code element inside a red block, and renders nothing
 * when the list is empty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;
public class MessageListBox : ComponentBase
{
	[Parameter]
	public List<string> Messages { get; set; } = new();

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		if (Messages.Count > 0)
		{
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "class", "text-danger d-block");
			foreach (var message in Messages)
			{
				__builder.OpenElement(2, "div");
				__builder.AddAttribute(3, "class", "d-flex tw-w-[480px] tw-justify-between tw-items-center text-danger d-block");
				__builder.OpenElement(4, "div");
				__builder.AddAttribute(5, "class", "tw-flex-none tw-pl-2 tw-text-[12px]");
				__builder.OpenElement(6, "code");
				__builder.AddContent(7, message);
				__builder.CloseElement();
				__builder.AddMarkupContent(8, "\r\n\t\t\t\t\t<br>");
				__builder.CloseElement();
				__builder.CloseElement();
			}
			__builder.CloseElement();
		}
	}

	protected override void OnInitialized()
	{
		// Replaces a null list from the first parameter set with an empty one before the first
		// render, so the Count check does not throw.
		Messages ??= new();
	}
}
