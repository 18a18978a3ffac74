/*
 * Renders a Bootstrap dropdown whose toggle button shows Selected.Name and whose menu lists Items
 * as buttons, with an optional search box above them. Typing in the box filters Items in place,
 * starting from BackupItems, which holds the list the parent passed last. Clicking an option only
 * raises SelectedChanged. The shown label changes only when the parent passes the chosen item back
 * as Selected, as with two-way binding.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Text.Json;

namespace Modules.Ticket.Blazor.Shared.Components;

public class DropDown : ComponentBase
{
    [Parameter]
    public List<DropdownItem> Items { get; set; } = [];
    [Parameter]
    public DropdownItem Selected { get; set; } = new DropdownItem();
    [Parameter]
    public DropdownItem SelectedItem { get; set; }
    [Parameter]
    public string SelectItemClass { get; set; }
    [Parameter]
    public string DropDownParentClass { get; set; }
    [Parameter]
    public string OptionClass { get; set; }
    [Parameter]
    public bool ShowSearchBar { get; set; } = true;
    [Parameter]
    public EventCallback<DropdownItem> OnItemSelected { get; set; }
    [Parameter]
    public EventCallback<DropdownItem> SelectedChanged { get; set; }

    private string _serchedValue = "";
    private List<DropdownItem> BackupItems = new List<DropdownItem>();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "dropdownComponent dropdown " + DropDownParentClass);

        builder.OpenElement(2, "button");
        builder.AddAttribute(3, "class", "btn bg-body-tertiary dropdown-toggle");
        builder.AddAttribute(4, "type", "button");
        // Bootstrap's script reads these data-bs attributes and opens and closes the menu, so the
        // component keeps no open state of its own.
        builder.AddAttribute(5, "data-bs-toggle", "dropdown");
        builder.AddAttribute(6, "data-bs-auto-close", "true");
        builder.AddAttribute(7, "aria-expanded", "false");
        builder.AddContent(8, Selected.Name);
        builder.CloseElement();
        builder.AddMarkupContent(9, "\r\n\t");

        builder.OpenElement(10, "ul");
        builder.AddAttribute(11, "class", "dropdown-menu");
        builder.AddAttribute(12, "aria-labelledby", "dropdownMenuButton");

        if (ShowSearchBar)
        {
            builder.OpenElement(13, "li");
            builder.AddAttribute(14, "class", "search-box");
            builder.AddMarkupContent(15, "<span style=\"position: absolute;padding-right: 8px;\"><img src=\"./assets/images/search-bold.svg\" alt=\"search\" srcset></span>\r\n\t\t\t\t");
            builder.OpenElement(16, "input");
            builder.AddAttribute(17, "type", "text");
            builder.AddAttribute(18, "class", "form-input table-search-box");
            builder.AddAttribute(19, "placeholder", "جستجو در لیست");
            // Filtering runs on every keystroke through oninput. _serchedValue is written only by
            // the onchange binder below, which fires when the browser commits the edit, such as
            // when the box loses focus.
            builder.AddAttribute(20, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, searchValue));
            builder.AddAttribute(21, "value", BindConverter.FormatValue(_serchedValue));
            builder.AddAttribute(22, "onchange", EventCallback.Factory.CreateBinder(this, value => _serchedValue = value, _serchedValue));
            // Tells the renderer that the onchange binder updates the value attribute, so its copy
            // of that attribute stays in step with what the user typed.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
        }

        // When there are no items, including when a search matches nothing, the menu shows a
        // single not-found entry that has no click handler.
        if (Items.Count > 0)
        {
            foreach (var item in Items)
            {
                builder.OpenElement(23, "li");
                builder.OpenElement(24, "button");
                builder.AddAttribute(25, "class", "dropdown-item " + OptionClass);
                builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ChangeSelection(item)));
                builder.AddContent(27, item.Name);
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        else
        {
            builder.OpenElement(28, "li");
            builder.OpenElement(29, "button");
            builder.AddAttribute(30, "class", "dropdown-item rounded-2 text-center not-found " + OptionClass);
            builder.AddMarkupContent(31, "<span class>\r\n\t\t\t\t\t\tنتیجه ای یافت نشد\r\n\t\t\t\t\t</span>");
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Copies the list reference at startup; OnParametersSet takes a later Items value, so a search
    /// restores the list the parent passed last.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        BackupItems= Items;
        Console.WriteLine(JsonSerializer.Serialize(Selected));
        // Writes the prompt into the Selected object itself, which is the parent's instance when
        // one was passed, so the toggle button has text before anything is chosen.
        if (string.IsNullOrEmpty(Selected.Name)) { Selected.Name = "لطفا انتخاب کنید"; }

    }
    protected override void OnParametersSet()
    {
        BackupItems = Items;
    }
    private void ChangeSelection(DropdownItem item)
    {
        SelectedChanged.InvokeAsync(item);
    }
    void searchValue(ChangeEventArgs e)
    {
        // Each search starts again from BackupItems, so deleting characters widens the result
        // instead of narrowing a list that was already filtered.
        Items=BackupItems;
        string searchText = e.Value?.ToString();
        if (searchText is not null)
        {
            // An item matches when the ToString of any public property value contains the text,
            // compared ordinally and case-sensitively; null values are skipped. Example: the text
            // "ab" keeps an item whose Name is "Tabs" but not one named "AB". An empty string
            // matches every item that has at least one non-null property.
            Items= Items.Where(item => item.GetType().GetProperties().Any(prop => prop.GetValue(item)?.ToString().Contains(searchText) == true)).ToList();

        }

    }
    void clearSearch()
    {
        _serchedValue = "";
        Items = BackupItems;
    }
}
