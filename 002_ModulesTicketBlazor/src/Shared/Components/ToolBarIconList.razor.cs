using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Shared.Components
{
    /// <summary>
    /// Renders one image link per ButtonIconModel in Order ascending.
    /// </summary>
    public class ToolBarIconList : ComponentBase
    {
        [Parameter]
        public List<ButtonIconModel> ButtonIconList { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            foreach (var icon in ButtonIconList)
            {
                builder.OpenElement(0, "a");
                builder.AddAttribute(1, "class", "tool-btn");
                builder.OpenElement(2, "img");
                builder.AddAttribute(3, "src", "." + icon.BaseAddress);
                builder.AddAttribute(4, "alt", icon.Alt);
                // A null ButtonIconList throws here and in OnParametersSet.
                builder.AddAttribute(5, "srcset");
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        protected override void OnParametersSet()
        {
            base.OnParametersSet();
            // Sorted into a new list each time the parent passes the list, so a new or changed
            // list is shown in Order as well.
            ButtonIconList = ButtonIconList.OrderBy(b => b.Order).ToList();
        }

    }
}
