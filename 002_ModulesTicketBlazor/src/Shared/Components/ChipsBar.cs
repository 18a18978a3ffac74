/*
 * Renders an optional title above a row of clickable text chips, building the Blazor render tree
 * by hand rather than from markup. A click on a chip raises Clicked with that chip's text, so the
 * parent decides what the click does. TitleStyle and ChipsStyle are set as the inline style
 * attributes of the title and of each chip.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Shared.Components
{
    public class ChipsBar : ComponentBase
    {
        [Parameter]
        public List<string> Items { get; set; } = new List<string>();

        [Parameter]
        public string? Title { get; set; }
        [Parameter]
        public string? TitleStyle { get; set; }

        [Parameter]
        public string? ChipsStyle { get; set; }

        [Parameter]
        public EventCallback<string> Clicked { get; set; }

        private void OnClicked(string name) =>
            Clicked.InvokeAsync(name);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {


            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-column gap-12");
            builder.AddAttribute(2, "id", "chipsBar");

            // Only a null Title hides the title block; an empty string still renders an empty div.
            if (this.Title is not null)
            {
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "chipsTitle");
                builder.AddAttribute(5, "style", this.TitleStyle);
                builder.AddContent(6, this.Title);
                builder.CloseElement();
            }

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "d-flex align-items-center gap-16");

            foreach (var item in this.Items)
            {
                builder.OpenElement(9, "div");
                // Each chip's text is its diff key, so Items should hold distinct strings.
                builder.SetKey(item);
                builder.OpenElement(10, "span");
                builder.AddAttribute(11, "class", "chips");
                builder.AddAttribute(12, "style", this.ChipsStyle);
                // The lambda captures this iteration's item, so each chip reports its own text.
                builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.OnClicked(item)));
                builder.AddContent(14, item);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();

            builder.CloseElement();

        }
    }
}
