/*
 * Renders a labelled password field with a lock icon and a button that switches the input between
 * masked and plain text. Typing runs OnInputChanged, which stores the text in Value and raises
 * ValueChanged on every keystroke, so a parent using two-way binding on Value stays in step. The
 * onchange binder also writes Value when the field is committed. The eye button only flips the
 * private PasswordVisible flag, which picks the input type and the icon on the next render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Modules.Ticket.Blazor.Components;
public class Password : ComponentBase
{
	[Parameter]
	public string StyleClass { get; set; }

	[Parameter]
	public string LabelStyleClass { get; set; }

	[Parameter]
	public string LabelStyle { get; set; }

	[Parameter]
	public string Style { get; set; }

	[Parameter]
	public string Placeholder { get; set; }

	/// <summary>
	/// Private state, so the text is masked on first render and only the eye button changes it.
	/// </summary>
	bool PasswordVisible { get; set; } = false;

	[Parameter]
	public string Label { get; set; }

	[Parameter]
	public string Value { get; set; }

	void OnInputChanged(ChangeEventArgs e)
	{
		Value = (string)e.Value;
		// Not awaited; the parent's handler runs without this method waiting for it.
		ValueChanged.InvokeAsync(Value);
	}


	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }


	void TogglePasswordVisiblity()
	{
		this.PasswordVisible = !this.PasswordVisible;
	}

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.AddMarkupContent(0, "<style>\r\n    .password {\r\n        display: flex;\r\n        flex-direction: column;\r\n        gap: 0.2rem;\r\n    }\r\n\r\n    .password-label {\r\n        font-weight: 400;\r\n        line-height: 24px;\r\n        color: #495057;\r\n        font-size: 14px;\r\n    }\r\n\r\n    .password-input {\r\n        display:flex ;\r\n        align-items:center;\r\n        padding: 0.2rem 0.5rem;\r\n        background-color: #fff;\r\n        border: 1px solid #dedede;\r\n        border-radius: 6px;\r\n    }\r\n\r\n    .password-input input {\r\n        outline: none;\r\n        border: none;\r\n        width: 100%;\r\n        padding: 5px;\r\n    }\r\n</style>\r\n\r\n");
		__builder.OpenElement(1, "div");
		__builder.AddAttribute(2, "style", Style);
		__builder.AddAttribute(3, "class", StyleClass + " password");
		__builder.OpenElement(4, "label");
		__builder.AddAttribute(5, "class", LabelStyleClass + " password-label");
		__builder.AddAttribute(6, "style", LabelStyle);
		__builder.AddContent(7, Label);
		__builder.CloseElement();
		__builder.AddMarkupContent(8, "\r\n    ");
		__builder.OpenElement(9, "div");
		// Keeps the icon, input and button in left-to-right order even inside a right-to-left
		// page.
		__builder.AddAttribute(10, "dir", "ltr");
		__builder.AddAttribute(11, "class", "password-input");
		__builder.OpenComponent<LockIcon>(12);
		__builder.CloseComponent();
		__builder.AddMarkupContent(13, "\r\n        ");
		__builder.OpenElement(14, "input");
		__builder.AddAttribute(15, "class", "border-none bg-transparent");
		__builder.AddAttribute(16, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInputChanged));
		__builder.AddAttribute(17, "placeholder", Placeholder);
		__builder.AddAttribute(18, "type", (PasswordVisible ? "text" : "password"));
		__builder.AddAttribute(19, "value", BindConverter.FormatValue(Value));
		__builder.AddAttribute(20, "onchange", EventCallback.Factory.CreateBinder(this, delegate (string __value)
		{
			Value = __value;
		}, Value));
		// Tells the renderer that the binder updates the value attribute, so the browser's current
		// text is not overwritten by an older value during diffing.
		__builder.SetUpdatesAttributeName("value");
		__builder.CloseElement();
		__builder.AddMarkupContent(21, "\r\n        ");
		__builder.OpenElement(22, "button");
		// A plain button type keeps clicks from submitting any enclosing form.
		__builder.AddAttribute(23, "type", "button");
		__builder.AddAttribute(24, "class", "z-4");
		__builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TogglePasswordVisiblity));
		if (PasswordVisible)
		{
			__builder.OpenComponent<EyeCrossIcon>(26);
			__builder.CloseComponent();
		}
		else
		{
			__builder.OpenComponent<EyeIcon>(27);
			__builder.CloseComponent();
		}
		__builder.CloseElement();
		__builder.CloseElement();
		__builder.CloseElement();
	}
}
