/*
 * Renders a search box with an optional search icon and reports each keystroke through
 * SearchTextChanged. The input shows SearchText, while OnInputChange stores the typed text in
 * Value and passes it to the callback. A parent that binds SearchText therefore receives every
 * change as it is typed. The onchange binder also writes SearchText when the field is committed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;
public class SearchInput : ComponentBase
{
	[Parameter]
	public string SearchText { get; set; }
	[Parameter]
	public string Style { get; set; }

	[Parameter]
	public string Label { get; set; }

	[Parameter]
	public string? Value { get; set; }

	[Parameter]
	public string StyleClass { get; set; }

	[Parameter]
	public bool IconVisible { get; set; } = true;

	[Parameter]
	public string PlaceHolder { get; set; } = "جستجو...";
	async Task OnInputChange(ChangeEventArgs e)
	{
		// A null event value gives null rather than throwing.
		Value = e.Value?.ToString();
		await SearchTextChanged.InvokeAsync(Value);
	}

	[Parameter]
	public EventCallback<string> SearchTextChanged { get; set; }


	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.AddMarkupContent(0, "<style>\r\n    .search-input {\r\n        padding: 5px 10px;\r\n        display: flex;\r\n        gap: 0.5rem;\r\n        background-color: #fff;\r\n        align-items: center;\r\n        position: relative;\r\n        display: flex;\r\n        align-items: center;\r\n        font-size: 14px;\r\n        border: 1px solid #DEE2E6;\r\n        border-radius: 6px;\r\n    }\r\n\r\n        .search-input > input {\r\n            border: none;\r\n            outline: none;\r\n            width: 100%;\r\n        }\r\n</style>\r\n\r\n");
		__builder.OpenElement(1, "div");
		__builder.AddAttribute(2, "style", Style);
		__builder.AddAttribute(3, "class", StyleClass + " search-input");
		// IconVisible defaults to true, so the icon is shown unless the parent turns it off.
		if (IconVisible)
		{
			__builder.OpenComponent<SearchIcon>(4);
			__builder.AddComponentParameter(5, "Width", 20);
			__builder.CloseComponent();
		}
		__builder.OpenElement(6, "input");
		__builder.AddAttribute(7, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInputChange));
		__builder.AddAttribute(8, "placeholder", PlaceHolder);
		__builder.AddAttribute(9, "type", "search");
		__builder.AddAttribute(10, "value", BindConverter.FormatValue(SearchText));
		__builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, delegate (string __value)
		{
			SearchText = __value;
		}, SearchText));
		// Marks value as updated by the binder, so diffing does not replace what the user has
		// typed.
		__builder.SetUpdatesAttributeName("value");
		__builder.CloseElement();
		__builder.CloseElement();
	}
}
