using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Utilities.StringLimiter
{
    public class StringLimiter:ComponentBase
    {
        [Parameter]
        public int length { get; set; }
        [Parameter]
        public string Value { get; set; }
        [Parameter]
        public string? Style { get; set; }
        [Parameter] 
        public string? StyleClass { get; set; }

        /// <summary>
        /// Renders one paragraph; Value is shortened by Limit with the given length, so "..." is
        /// added once Value reaches that length.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "p");
            builder.AddAttribute(1, "style", Style);
            builder.AddAttribute(2, "class", StyleClass);
            builder.AddContent(3, Value.Limit(length));
            builder.CloseElement();
        }
    }
}
