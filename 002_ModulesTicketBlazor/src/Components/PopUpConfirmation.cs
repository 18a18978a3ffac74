/*
 * Shows a message dialog whenever MessageBox publishes through Change(). OnInitialized subscribes
 * once, and each notification supplies a severity and a message, opens the dialog and re-renders.
 * The header shows an icon chosen by Severity beside a fixed title, and the body shows the
 * message. Closing the dialog writes false back into Visible, and Dispose ends the subscription.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Enums;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;

namespace Modules.Ticket.Blazor.Components;
public class PopUpConfirmation : ComponentBase, IDisposable
{
	bool Visible { get; set; }
	object message { get; set; }
	/// <summary>
	/// Kept so Dispose can end the subscription; the null check there covers disposal before
	/// OnInitialized.
	/// </summary>
	IDisposable _subscription;

	public SeverityType Severity { get; set; } = SeverityType.Warning;

	protected override void OnInitialized()
	{
		_subscription = MessageBox.Change().Subscribe(args =>
		{
			Severity = args.Item1;
			message = args.Item2;
			Visible = true;
			StateHasChanged();
		});
	}

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<DynamicDialog>(0);
		__builder.AddComponentParameter(1, "StyleClass", "w-25rem");
		__builder.AddComponentParameter(2, "Visibility", Visible);
		// Binds the dialog's visibility two ways: when it closes itself, the new value is stored
		// in Visible.
		__builder.AddComponentParameter(3, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => Visible = __value, Visible)));
		__builder.AddAttribute(4, "HeaderActionRenderer", (RenderFragment)delegate (RenderTreeBuilder __builder2)
		{
			__builder2.OpenComponent<FlexLayout>(5);
			__builder2.AddAttribute(6, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
			{
				// Warning and any unlisted value both get ValidationWarningIcon.
				switch (Severity)
				{
					case SeverityType.Warning:
						__builder3.OpenComponent<ValidationWarningIcon>(7);
						__builder3.CloseComponent();
						break;
					case SeverityType.Error:
						__builder3.OpenComponent<ToastErrorIcon>(8);
						__builder3.CloseComponent();
						break;
					case SeverityType.Info:
						__builder3.OpenComponent<InfoIcon>(9);
						__builder3.CloseComponent();
						break;
					default:
						__builder3.OpenComponent<ValidationWarningIcon>(10);
						__builder3.CloseComponent();
						break;
				}
				__builder3.AddMarkupContent(11, "<b class=\"text-color font-base\">پیغام</b>");
			});
			__builder2.CloseComponent();
		});
		__builder.AddAttribute(12, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder2)
		{
			__builder2.OpenComponent<FlexLayout>(13);
			__builder2.AddComponentParameter(14, "Vertical", true);
			__builder2.AddAttribute(15, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
			{
				__builder3.OpenElement(16, "h4");
				__builder3.AddAttribute(17, "class", "text-color");
				// The message is an object and is shown as its string form.
				__builder3.AddContent(18, message);
				__builder3.CloseElement();
			});
			__builder2.CloseComponent();
		});
		__builder.CloseComponent();
	}

	public void Dispose() => _subscription?.Dispose();
}
