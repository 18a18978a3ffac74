/*
 * Renders a page header with an optional back link, the Title text and an optional status badge
 * whose style class is built from LabelCalss. The back icon model gets its SubClass in
 * OnInitialized, before the first render. A click on the link navigates only when BackURL is set.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Modules.Ticket.Blazor.Shared.Components
{
    public class ToolBar : ComponentBase
    {
        [Parameter]
        public string Title { get; set; } = "عنوان تولبار";
        [Parameter]
        public string Label { get; set; } = "فعال";
        [Parameter]
        public string LabelCalss { get; set; } = "success";
        [Parameter]
        public string Styles { get; set; }
        [Parameter]
        public bool ShowActiveLabel { get; set; } = false;
        [Parameter]
        public bool ShowBackIcon { get; set; } = true;
        [Parameter]
        public string BackURL { get; set; } = null;
        [Inject]
        NavigationManager navigation { get; set; } = default!;

        ButtonIconModel BackIcon { get; set; } = new("back");

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ShowBackIcon)
            {
                builder.OpenElement(0, "a");
                builder.AddAttribute(1, "class", "tool-btn");
                builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Back()));
                builder.OpenComponent<ButtonIcon>(3);
                builder.AddComponentParameter(4, "Icon", BackIcon);
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "main__setting__header__title gap-2");
            builder.AddAttribute(7, "style", Styles);
            builder.OpenElement(8, "span");
            builder.AddContent(9, Title);
            builder.CloseElement();
            if (ShowActiveLabel)
            {
                builder.OpenElement(10, "span");
                // The class is the fixed prefix plus LabelCalss, so the default "success" gives
                // badge-cell-success.
                builder.AddAttribute(11, "class", "badge-cell-" + LabelCalss);
                builder.AddContent(12, Label);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // This is set once, and every later render reuses the same BackIcon instance, so the
            // class persists.
            BackIcon.SubClass = "toolbar-icon";

        }
        /// <summary>
        /// NavigateTo is called without forceLoad, so a URL inside the app is handled by
        /// client-side routing rather than a full page load.
        /// </summary>
        void Back() { if (BackURL is not null) { navigation.NavigateTo(BackURL); } }
    }
}
