/*
 * Renders a message box with summary text and an icon, coloured by a CSS class derived from
 * Severity and Outlined. The Severity setter maps the value to one of the filled or outlined
 * classes in the inline style sheet. OnParametersSet assigns Severity again so the class reflects
 * the final Outlined value. Rendering joins StyleClass, that class and the base message class, and
 * uses a default info icon when no Icon fragment is given.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;
public class Message : ComponentBase
{
	[Parameter]
	public string Style { get; set; }

	[Parameter]
	public string StyleClass { get; set; }

	[Parameter]
	public string Summery { get; set; }

	/// <summary>
	/// Set only by the Severity setter and read when rendering; it stays null until a Severity is
	/// assigned.
	/// </summary>
	string SeverityStyleClass { get; set; }

	string? _Severity { get; set; }
	[Parameter]
	public string? Severity
	{
		get
		{
			return _Severity;
		}
		set
		{
			_Severity = value;
			// The class is computed only when Severity is assigned, so it reads Outlined as it
			// stands at that moment; OnParametersSet assigns it again once every parameter is
			// set. Any unknown value falls back to the secondary style, e.g.
			// "error" gives "outlined-secondary-message".
			SeverityStyleClass = value switch
			{
				"primary" => Outlined ? "outlined-primary-message" : "primary-message",
				"secondary" => Outlined ? "outlined-secondary-message" : "secondary-message",
				"success" => Outlined ? "outlined-success-message" : "success-message",
				"info" => Outlined ? "outlined-info-message" : "info-message",
				"warning" => Outlined ? "outlined-warning-message" : "warning-message",
				"danger" => Outlined ? "outlined-danger-message" : "danger-message",
				"help" => Outlined ? "outlined-help-message" : "help-message",
				"contrast" => Outlined ? "outlined-contrast-message" : "contrast-message",
				_ => Outlined ? "outlined-secondary-message" : "secondary-message",
			};
		}
	}

	/// <summary>
	/// Defaults to the outlined styles, which set border and text colour instead of filling the
	/// background.
	/// </summary>
	[Parameter]
	public bool Outlined { get; set; } = true;

	[Parameter]
	public RenderFragment? Icon { get; set; }

	protected override void OnParametersSet()
	{
		// Runs after every parameter is set, so this assignment goes through the setter with
		// Outlined in place; when no Severity is passed it falls back to "secondary".
		Severity = Severity ?? "secondary";
	}

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.AddMarkupContent(0, "<style>\r\n    .message {\r\n        display: flex;\r\n        align-items: center;\r\n        gap: 0.3rem;\r\n        padding: 0.5rem 1rem;\r\n    }\r\n\r\n    /* Outlined Styles */\r\n    .outlined-primary-message {\r\n        border-color: #007bff;\r\n        color: #007bff;\r\n    }\r\n\r\n    .outlined-secondary-message {\r\n        border-color: #6C757D;\r\n        color: #6C757D;\r\n    }\r\n\r\n    .outlined-success-message {\r\n        border-color: #28a745;\r\n        color: #28a745;\r\n    }\r\n\r\n    .outlined-info-message {\r\n        border-color: #17a2b8;\r\n        color: #17a2b8;\r\n    }\r\n\r\n    .outlined-warning-message {\r\n        border-color: #ffc107;\r\n        color: #ffc107;\r\n    }\r\n\r\n    .outlined-danger-message {\r\n        border-color: #dc3545;\r\n        color: #dc3545;\r\n    }\r\n\r\n    .outlined-help-message {\r\n        border-color: #6f42c1;\r\n        color: #6f42c1;\r\n    }\r\n\r\n    .outlined-contrast-message {\r\n        border-color: #fff;\r\n        color: #000;\r\n    }\r\n\r\n    /* Filled Styles */\r\n    .primary-message {\r\n        background-color: #007bff;\r\n        color: #fff;\r\n    }\r\n\r\n    .secondary-message {\r\n        background-color: #6C757D;\r\n        color: #fff;\r\n    }\r\n\r\n    .success-message {\r\n        background-color: #28a745;\r\n        color: #fff;\r\n    }\r\n\r\n    .info-message {\r\n        background-color: #17a2b8;\r\n        color: #fff;\r\n    }\r\n\r\n    .warning-message {\r\n        background-color: #ffc107;\r\n        color: #fff;\r\n    }\r\n\r\n    .danger-message {\r\n        background-color: #dc3545;\r\n        color: #fff;\r\n    }\r\n\r\n    .help-message {\r\n        background-color: #6f42c1;\r\n        color: #fff;\r\n    }\r\n\r\n    .contrast-message {\r\n        background-color: #fff;\r\n        color: #000;\r\n    }\r\n\r\n</style>\r\n\r\n");
		__builder.OpenElement(1, "div");
		__builder.AddAttribute(2, "style", Style);
		// For example StyleClass "mb-2", Severity "success" and Outlined false give "mb-2
		// success-message message"; a null StyleClass leaves a leading space.
		__builder.AddAttribute(3, "class", StyleClass + " " + SeverityStyleClass + " message");
		__builder.OpenElement(4, "span");
		__builder.AddAttribute(5, "class", "flex");
		// Summery is added as plain text, so any markup in it is encoded, not rendered.
		__builder.AddContent(6, Summery);
		__builder.CloseElement();
		__builder.AddMarkupContent(7, "\r\n    ");
		__builder.OpenElement(8, "span");
		__builder.AddAttribute(9, "class", "flex");
		// A null Icon adds nothing here, and the check below then puts InfoIcon in its place.
		__builder.AddContent(10, Icon);
		if (Icon == null)
		{
			__builder.OpenComponent<InfoIcon>(11);
			__builder.CloseComponent();
		}
		__builder.CloseElement();
		__builder.CloseElement();
	}
}
