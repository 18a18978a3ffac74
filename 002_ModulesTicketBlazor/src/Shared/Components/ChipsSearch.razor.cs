/*
 * Renders a dropdown toggle button with an optional search box and one button per item, and
 * reports the chosen item to the parent through OnItemSelected. BackupItems keeps the list that
 * each search starts from, and every keystroke replaces Items with a filtered copy of it. Choosing
 * an item shows its name on the toggle and clears the search text. At initialization an item
 * marked IsSelected is chosen automatically; otherwise a fixed prompt is shown. Opening and
 * closing is left to Bootstrap's data-bs attributes in the browser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Modules.Ticket.Blazor.Shared.Components
{
    public class ChipsSearch: ComponentBase
    {
        [Parameter]
        public string? Placeholder { get; set; }
        [Parameter]
        public string? SelectItemClass { get; set; }
        [Parameter]
        public string? DropDownParentClass { get; set; }
        [Parameter]
        public string? OptionClass { get; set; }
		[Parameter]
		public List<DropdownItem> Items { get; set; } = new List<DropdownItem>();
		[Parameter]
        public EventCallback<DropdownItem> OnItemSelected { get; set; }
        [Parameter]
        public bool ShowSearchBar { get; set; }=true;
		/// <summary>
		/// Text of the search box, bound two ways through value and onchange, and reset to empty
		/// when an item is chosen.
		/// </summary>
		private string _serchedValue = "";
        /// <summary>
        /// Unfiltered list for searches; it holds the same list reference as the Items parameter,
        /// not a copy.
        /// </summary>
        List<DropdownItem> BackupItems = new();

        /// <summary>
        /// Sequence numbers are fixed per source position, so every item in the loop reuses 22 to
        /// 26, and with no key set the items are matched by order when re-rendering.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "dropdownComponent dropdown " + DropDownParentClass);

            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", "btn bg-body-tertiary dropdown-toggle");
            builder.AddAttribute(4, "type", "button");
            builder.AddAttribute(5, "data-bs-toggle", "dropdown");
            builder.AddAttribute(6, "data-bs-auto-close", "true");
            builder.AddAttribute(7, "aria-expanded", "false");
            builder.AddContent(8, Placeholder);
            builder.CloseElement();

            builder.OpenElement(9, "ul");
            builder.AddAttribute(10, "class", "dropdown-menu");
            builder.AddAttribute(11, "aria-labelledby", "dropdownMenuButton");

            if (ShowSearchBar)
            {
                builder.OpenElement(12, "li");
                builder.AddAttribute(13, "class", "search-box");
                builder.AddMarkupContent(14, "<span style=\"position: absolute;padding-right: 8px;\"><img src=\"./assets/images/search-bold.svg\" alt=\"search\" srcset></span>");
                builder.OpenElement(15, "input");
                builder.AddAttribute(16, "type", "text");
                builder.AddAttribute(17, "class", "form-input table-search-box");
                builder.AddAttribute(18, "placeholder", "جستجو در لیست");
                // oninput runs searchValue on every keystroke, so the list filters while typing,
                // while onchange below stores the text only when the input is committed.
                builder.AddAttribute(19, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, searchValue));
                builder.AddAttribute(20, "value", BindConverter.FormatValue(_serchedValue));
                builder.AddAttribute(21, "onchange", EventCallback.Factory.CreateBinder(this, (string newValue) => _serchedValue = newValue, _serchedValue));
                // Tells the renderer that the browser changes value, in the same way @bind output
                // does, so the box and _serchedValue stay in step.
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
            }

            // An empty list, including a search with no matches, shows a single "not found" row
            // whose button has no click handler.
            if (Items.Count > 0)
            {
                foreach (var item in Items)
                {
                    builder.OpenElement(22, "li");
                    builder.OpenElement(23, "button");
                    builder.AddAttribute(24, "class", "dropdown-item " + OptionClass);
                    // foreach gives each pass its own item variable, so each button's lambda
                    // reports the item it was built for.
                    builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleItemClick(item)));
                    builder.AddContent(26, item.Name);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            else
            {
                builder.OpenElement(27, "li");
                builder.OpenElement(28, "button");
                builder.AddAttribute(29, "class", "dropdown-item rounded-2 text-center not-found " + OptionClass);
                builder.AddMarkupContent(30, "<span class>نتیجه ای یافت نشد</span>");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Runs once. A preselected item goes through HandleItemClick, so the parent's
        /// OnItemSelected fires at startup and the toggle shows that item's name. Otherwise any
        /// Placeholder passed in is replaced by a fixed prompt.
        /// </summary>
        protected override async Task OnInitializedAsync()
		{
			BackupItems = Items;
            if (Items.Count > 0 && Items.Any(i=>i.IsSelected))
			{
				var item = Items.First(i => i.IsSelected);
				await HandleItemClick(item);
			}
			else
			{
				Placeholder = "لطفا انتخاب کنید";
			}
			base.OnInitialized();

		}
        /// <summary>
        /// Runs after initialization and again on every parent re-render, so BackupItems follows
        /// the latest list passed in.
        /// </summary>
        protected override void OnParametersSet()
        {
            // A list the parent passes later, e.g. after loading, becomes the one the filter starts from.
            BackupItems = Items;
        }
        /// <summary>
        /// Shows the chosen name on the toggle button, empties the search text and then awaits the
        /// parent's callback.
        /// </summary>
        private async Task HandleItemClick(DropdownItem item)
        {
            Placeholder = item.Name;
			_serchedValue = "";
            await OnItemSelected.InvokeAsync(item);
        }
		/// <summary>
		/// Restores the full list, then keeps items where any public property's string form
		/// contains the text, case-sensitively. For example, "12" keeps an item whose Id is "120"
		/// even if its Name doesn't match. IsSelected turns into "True" or "False", so typing
		/// "True" keeps the selected items. Empty text matches every item, because the bool
		/// property is never null.
		/// </summary>
		private void searchValue(ChangeEventArgs e)
		{
			Items = BackupItems;
			string searchText = e.Value?.ToString();

			if (searchText != null)
			{
				Items = Items.Where(item =>
				   item.GetType().GetProperties().Any(prop => prop.GetValue(item)?.ToString().Contains(searchText) ?? false)
			   ).ToList();
			}
		}
        /// <summary>
        /// Resets the search text and the full list in one step.
        /// </summary>
        private void clearSearch()
		{
			_serchedValue = "";
            Items = BackupItems;
		}
	}
}
