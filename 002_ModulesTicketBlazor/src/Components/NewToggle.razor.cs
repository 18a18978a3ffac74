/*
 * Renders a switch whose scale comes from SizeStyle, which is either passed in directly or derived
 * from the Size keyword. Clicking it flips its bool and reports the new value through
 * ValueChanged, unless the switch is disabled.
 */
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components;

public partial class NewToggle
{
    [Parameter]
    public string SizeStyle { get; set; }="scale: 0.8;";
    [Parameter]
    public string Style { get; set; }
    [Parameter]
    public string StyleClass { get; set; }
    [Parameter]
    public bool Value { get; set; } = false;
    [Parameter]
    public bool Disabled { get; set; } = false;
    [Parameter]
    public string Size { set {
            switch (value)
            {
                case "small":
                    SizeStyle = "scale: 0.9";
                    break;
                case "base":
                    SizeStyle = "scale: 1";
                    break;
                case "large":
                    SizeStyle = "scale: 1.2";
                    break;
                default:
                    SizeStyle = "scale: 1";
                    break;

            }

        } }
    [Parameter]
    public EventCallback<bool> ValueChanged { get; set; }

    void OnToggle()
    {
        if (Disabled)
            return;
        Value = !Value;
        ValueChanged.InvokeAsync(Value);
    }
}
