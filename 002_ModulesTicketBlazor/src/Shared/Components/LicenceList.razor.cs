/*
 * Renders a licence table header with a select-all checkbox and three column captions, followed by
 * one element for each entry in Rows. Clicking the header box sets IsChecked on every row.
 * _allOption tracks which way the next click goes and is reset to unchecked whenever the parent
 * passes parameters.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Modules.Ticket.Blazor.Shared.Components
{
    public class LicenceList : ComponentBase
    {
        /// <summary>
        /// This is the header box's checked state, and it decides whether the next selectAll checks
        /// or clears every row.
        /// </summary>
        private bool _allOption = false;

        [Parameter]
        public List<Licence> Rows { get; set; } = new List<Licence>();
        [Parameter]
        public EventCallback<Licence> OneRowChanged { get; set; }
        [Parameter]
        public bool AllRowChanged { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "d-flex align-items-center");
            builder.AddAttribute(3, "style", "padding: 2px 10px; gap: 8px;border-bottom: 1px solid #DEE2E6");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "style", "width: 16px;height: 16px;");
            builder.OpenElement(6, "input");
            builder.AddAttribute(7, "type", "checkbox");
            builder.AddAttribute(8, "name", "name");
            builder.AddAttribute(9, "class", "w-100 h-100");
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, selectAll));
            builder.AddAttribute(11, "checked", BindConverter.FormatValue(_allOption));
            builder.AddAttribute(12, "onchange", EventCallback.Factory.CreateBinder(this, value => _allOption = value, _allOption));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(13, "\r\n        ");
            builder.AddMarkupContent(14, "<div style=\"width: 40px\"><span>ردیف</span></div>\r\n        ");
            builder.AddMarkupContent(15, "<div style=\"width: 334px;\"><span>مجوز</span></div>\r\n        ");
            builder.AddMarkupContent(16, "<div style=\"width: 334px;\"><span>مقدار</span></div>");
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n\r\n    ");

            builder.OpenElement(18, "div");
            foreach (var row in Rows)
            {
                builder.OpenElement(19, "LicenceIssue");
                builder.AddAttribute(20, "Licence", "row");
                builder.AddAttribute(21, "RowNumber", "row.RowNumber");
                builder.AddAttribute(22, "RowChanged", "()=>changed(row)");
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        protected override void OnParametersSet()
        {
            base.OnParametersSet();
            // Because of this reset, a parent render shows the header box unchecked even if every
            // row is still checked, and the next click then checks all rows.
            _allOption = false;
        }

        void selectAll()
        {
            // The flag is read before it is flipped: false (box was unchecked) checks every row,
            // and true unchecks them. The Licence objects belong to the parent's list, so the
            // parent sees the new IsChecked values through its own references.
            if (_allOption == true)
            {
                Rows.ForEach(r => r.IsChecked = false);
            }
            else
            {
                Rows.ForEach(r => r.IsChecked = true);
            }
            _allOption = !_allOption;
        }
        async Task changed(Licence row)
        {
            await OneRowChanged.InvokeAsync(row);
        }
    }
}
