/*
 * Provides a labeled multi-line text field that supports two-way binding through Value and
 * ValueChanged. Each keystroke fires oninput, which stores the text and raises ValueChanged. The
 * onchange binder also writes Value when the field loses focus after an edit. It renders a style
 * block, a wrapper div that combines the caller's class with "ticket-textaria", a label and the
 * textarea.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class TextArea : ComponentBase
{
    [Parameter] public string StyleClass { get; set; }

    [Parameter] public string Style { get; set; }

    [Parameter] public string Label { get; set; }

    [Parameter] public string Value { get; set; }

    [Parameter] public int Rows { get; set; } = 2;

    [Parameter] public bool Disabled { get; set; }

    [Parameter] public string Placeholder { get; set; }

    [Parameter] public bool AutoFocus { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<style>\r\n    .ticket-textaria {\r\n        display: flex;\r\n        flex-direction: column;\r\n        gap: 0.2rem;\r\n        width: 100%;\r\n        font-size: 14px;\r\n        color: #495057;\r\n    }\r\n\r\n    .ticket-textaria textarea:active {\r\n       outline-color: #3D8BFD;\r\n    }\r\n\r\n    .ticket-textaria textarea::placeholder {\r\n        font-size: 12px;\r\n    }\r\n    \r\n    .ticket-textaria textarea:focus {\r\n       outline-color: #3D8BFD;\r\n    }\r\n\r\n    .ticket-inputarea-label {\r\n        font-weight: 400;\r\n        font-size: 12px;\r\n        color: #495057;\r\n    }\r\n</style>\r\n\r\n\r\n");
        __builder.OpenElement(1, "div");
        __builder.AddAttribute(2, "style", Style);
        __builder.AddAttribute(3, "class", $"{StyleClass} ticket-textaria");
        __builder.OpenElement(4, "label");
        __builder.AddAttribute(5, "class", "ticket-inputarea-label");
        __builder.AddContent(6, this.Label);
        __builder.CloseElement();
        __builder.AddMarkupContent(7, "\r\n    ");
        __builder.OpenElement(8, "textarea");
        // Blazor renders boolean attributes only when true, so a false Disabled or AutoFocus
        // leaves the attribute off the element.
        __builder.AddAttribute(9, "disabled", Disabled);
        __builder.AddAttribute(10, "placeholder", Placeholder);
        __builder.AddAttribute(11, "autofocus", AutoFocus);
        // oninput keeps Value and the parent in step on every keystroke, not only when the field
        // commits.
        __builder.AddAttribute(12, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInputChange));
        __builder.AddAttribute(13, "rows", Rows);
        __builder.AddAttribute(14, "class", "p-2 border-1 border-300 border-round");
        __builder.AddAttribute(15, "value", BindConverter.FormatValue(Value));
        // This binder only assigns Value; notifying the parent is left to OnInputChange through
        // ValueChanged.
        __builder.AddAttribute(16, "onchange", EventCallback.Factory.CreateBinder(this, newValue => Value = newValue, Value));
        // Marks "value" as the attribute that onchange updates, so the renderer keeps the
        // element's value in step with what the user typed.
        __builder.SetUpdatesAttributeName("value");
        __builder.CloseElement();
        __builder.CloseElement();
    }

    private void OnInputChange(ChangeEventArgs e)
    {
        // A null event value leaves Value null rather than an empty string.
        Value = e.Value?.ToString();
        // The returned task is not awaited, so this method does not wait for the parent's handler
        // to finish.
        ValueChanged.InvokeAsync(Value);
    }

    [Parameter] public EventCallback<string> ValueChanged { get; set; }
}
