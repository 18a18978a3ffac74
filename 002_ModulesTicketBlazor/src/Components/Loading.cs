/*
 * Shows a centered spinner while IsLoading is true and fades it in and out with 0.3 s CSS
 * animations. Turning it on switches to the fade-in class and sets the flag at once. Turning it
 * off switches to the fade-out class but clears the flag only after a 300 ms delay, so the spinner
 * stays rendered while it fades. Each applied change is reported through IsLoadingChanged and
 * followed by a re-render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;
public class Loading : ComponentBase
{
	[Parameter]
	public string fadingClass { get; set; }
	bool isLoading { get; set; }
	[Parameter]
	public EventCallback<bool> IsLoadingChanged { get; set; }
	[Parameter]
	public bool IsLoading
	{
		get => isLoading;
		set
		{
			// Turning on again while the fade-out still runs counts as a change, as the flag
			// is still true then.
			if (isLoading != value || (value && fadingClass == "fadeout-loading"))
			{
				if (value)
				{
					fadingClass = "fadein-loading";
				}
				else
				{
					fadingClass = "fadeout-loading";
					InvokeAsync(async () =>
					{
						// Matches the 0.3 s fade-out animation, so the element is removed only
						// after it has faded.
						await Task.Delay(300);
						// Turned on again meanwhile: the spinner stays.
						if (fadingClass != "fadeout-loading")
							return;
						isLoading = false;
						await IsLoadingChanged.InvokeAsync(isLoading);
						StateHasChanged();
					});
					// Skips the immediate update below, so the flag stays true until the delayed
					// task clears it.
					return;
				}
				isLoading = value;
				IsLoadingChanged.InvokeAsync(isLoading);
				StateHasChanged();
			}
		}
	}
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.AddMarkupContent(0, "<style>@keyframes fadein-loading {\r\n    from {\r\n        opacity: 0;\r\n    }\r\n\r\n    to {\r\n        opacity: 1;\r\n    }\r\n}\r\n\r\n@keyframes fadeout-loading {\r\n    from {\r\n        opacity: 1;\r\n    }\r\n\r\n    to {\r\n        opacity: 0;\r\n    }\r\n}\r\n\r\n.fadein-loading {\r\n    animation: fadein-loading 0.3s forwards;\r\n}\r\n\r\n.fadeout-loading {\r\n    animation: fadeout-loading 0.3s forwards;\r\n}\r\n\r\n</style>");
		if (IsLoading)
		{
			__builder.OpenElement(1, "div");
			__builder.AddAttribute(2, "style", "transform: translate(-50%,-50%)");
			__builder.AddAttribute(3, "class", fadingClass + " fixed top-50 left-50");
			__builder.OpenComponent<Spinner>(4);
			__builder.AddComponentParameter(5, "Color", "#06a7e1");
			__builder.AddComponentParameter(6, "Width", 50);
			__builder.CloseComponent();
			__builder.CloseElement();
		}
	}
}
