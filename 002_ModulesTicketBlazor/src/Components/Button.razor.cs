using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components;

/// <summary>
/// Action button. Without OnClick it is a submit button, so it submits the EditForm it sits in.
/// </summary>
public partial class Button
{
    [Parameter] public string Value { get; set; }

    [Parameter] public EventCallback OnClick { get; set; }

    [Parameter] public bool Disabled { get; set; }

    /// <summary>
    /// Shows a spinner before the text while an action runs.
    /// </summary>
    [Parameter] public bool Loading { get; set; }

    /// <summary>
    /// "primary" (the default), "secondary" or "melvelin"; becomes the class action-button-{Severity}.
    /// </summary>
    [Parameter] public string Severity { get; set; } = "primary";

    [Parameter] public bool Outlined { get; set; }

    [Parameter] public string StyleClass { get; set; }

    private string CssClass => "action-button action-button-" + Severity + (Outlined ? " action-button-outlined " : " ") + StyleClass;
}
