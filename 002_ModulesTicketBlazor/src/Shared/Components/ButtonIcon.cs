/*
 * Renders one button whose class, disabled state and default image all come from the Icon model,
 * and raises Clicked when it is pressed. A Template fragment, when given, replaces the image as
 * the button content.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Modules.Ticket.Blazor.Shared.Components;

public class ButtonIcon : ComponentBase
{

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "button");
        // Icon is read without a null check, so it must be set before the first render.
        __builder.AddAttribute(1, "class", "tool-btn buttonComponent " + this.Icon.Class);
        __builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(this.Pushed)));
        __builder.AddAttribute(3, "disabled", this.Icon.Disabled);
        if (Template == null)
        {
            __builder.OpenElement(4, "img");
            __builder.AddAttribute(5, "class", this.Icon.SubClass );
            __builder.AddAttribute(6, "src", this.Icon.BaseAddress);
            __builder.AddAttribute(7, "alt", this.Icon.Alt );
            
            __builder.CloseElement();
        }
        else
        {
            __builder.AddContent(8, this.Template);
        }

        __builder.CloseElement();
    }
    [Parameter]
    public ButtonIconModel Icon { get; set; }
    [Parameter]
    public RenderFragment Template { get; set; }
    [Parameter]
    public EventCallback Clicked { get; set; }

    /// <summary>
    /// Gives the onclick binding a task-returning method; an unset Clicked completes without doing
    /// anything.
    /// </summary>
    private async Task Pushed()
    {
        await this.Clicked.InvokeAsync();
    }
}
