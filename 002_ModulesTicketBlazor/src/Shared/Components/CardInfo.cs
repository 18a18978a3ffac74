/*
 * Shows the public properties of any Model object as label and value pairs in a card.
 * OnParametersSet splits the properties into a top group named by TopPropertyNames, which is
 * always visible, and the rest, which sits inside a Bootstrap collapse section, and sorts both by
 * PropertyOrder. Labels come from DisplayNameFaAttribute when present, otherwise from the property
 * name, and values come from ToString. The toggle link lets Bootstrap show and hide the section,
 * while toggleCollapse flips _isCollapsed only to swap the link text and arrow icon.
 */
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Web;

namespace Modules.Ticket.Blazor.Shared.Components;

public class CardInfo : ComponentBase
{
    /// <summary>
    /// Starts false, matching the section's initial "collapse show" state, so the first text and
    /// icon are the expanded ones.
    /// </summary>
    private bool _isCollapsed;
    /// <summary>
    /// The N format gives 32 hex digits without hyphens, so "#" plus the id works as the href
    /// target.
    /// </summary>
    private readonly string _collapseId = "collapse" + Guid.NewGuid().ToString("N");
 
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "data-card");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "d-flex collapse-btn");
        __builder.OpenElement(4, "a");
        __builder.AddAttribute(5, "class", "");
        __builder.AddAttribute(6, "data-bs-toggle", "collapse");
        // Each instance has its own collapse id, so several CardInfo instances on one page toggle
        // only their own section.
        __builder.AddAttribute(7, "href", "#" + this._collapseId);
        __builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(this.toggleCollapse)));
        __builder.AddAttribute(9, "role", "button");
        __builder.AddAttribute(10, "aria-expanded", "false");
        __builder.AddAttribute(11, "aria-controls", this._collapseId);
        __builder.AddContent(12, this._toggleButtonText);
        __builder.CloseElement();
        __builder.AddMarkupContent(13, "\r\n        ");
        __builder.OpenElement(14, "div");
        __builder.OpenElement(15, "img");
        __builder.AddAttribute(16, "src", this._toggleIcon);
        __builder.AddAttribute(17, "alt", "Toggle icon");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(18, "\r\n\r\n    ");
        __builder.OpenElement(19, "div");
       
        if (this.Model != null && this.topProperties != null)
        {
             
            // Top properties render above the collapsible part and stay visible.
            foreach (PropertyInfo topProperty in this.topProperties)
            {
                DisplayNameFaAttribute customAttribute = topProperty.GetCustomAttribute<DisplayNameFaAttribute>();
                string label = customAttribute != null ? customAttribute.Name : topProperty.Name;
                __builder.OpenElement(20, "div");
                __builder.AddAttribute(21, "class", "property-box");
                __builder.OpenElement(22, "div");
                __builder.AddAttribute(23, "class", "property-col");
                __builder.AddContent(24, label);
                __builder.CloseElement();
                __builder.AddMarkupContent(25, "\r\n                    ");
                __builder.OpenElement(26, "div");
                __builder.AddAttribute(27, "class", "value-col");
                // A null value renders as empty content.
                __builder.AddContent(28, topProperty.GetValue(this.Model)?.ToString());
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(29, "\r\n    ");
        __builder.OpenElement(30, "div");
        __builder.AddAttribute(31, "class", "collapse show");
        __builder.AddAttribute(32, "id", this._collapseId);
       
        // properties and remainingProperties are assigned together in OnParametersSet, so checking
        // one covers both.
        if (this.Model != null && this.properties != null)
        {
            foreach (PropertyInfo remainingProperty in this.remainingProperties)
            {
                DisplayNameFaAttribute customAttribute = remainingProperty.GetCustomAttribute<DisplayNameFaAttribute>();
                string label = customAttribute != null ? customAttribute.Name : remainingProperty.Name;
                __builder.OpenElement(33, "div");
                __builder.AddAttribute(34, "class", "property-box");
                __builder.OpenElement(35, "div");
                __builder.AddAttribute(36, "class", "property-col");
                __builder.AddContent(37, label);
                __builder.CloseElement();
                __builder.AddMarkupContent(38, "\r\n                    ");
                __builder.OpenElement(39, "div");
                __builder.AddAttribute(40, "class", "value-col");
                __builder.AddContent(41, remainingProperty.GetValue(this.Model)?.ToString());
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }

    [Parameter]
    public object Model { get; set; }

    /// <summary>
    /// Matched exactly against property names; a name with no matching property is ignored.
    /// </summary>
    [Parameter]
    public List<string> TopPropertyNames { get; set; } = new List<string>();

    /// <summary>
    /// Sort keys by index; a property that is not listed gets -1 and so comes before the listed
    /// ones.
    /// </summary>
    [Parameter]
    public List<string> PropertyOrder { get; set; } = new List<string>();

    [Parameter]
    public string Title { get; set; }

    [Parameter]
    public string Status { get; set; }

    private string _toggleButtonText
    {
      get => !this._isCollapsed ? "مشاهده کمتر" : "مشاهده بیشتر";
    }

    private string _toggleIcon
    {
      get => !this._isCollapsed ? "assets/images/arrow-up.svg" : "assets/images/arrow-down-blue.svg";
    }

    /// <summary>
    /// Recomputed on every parameter set, so a new Model or new name lists take effect on the next
    /// render; with a null Model the previous arrays are kept but not rendered.
    /// </summary>
    protected override void OnParametersSet()
    {
      if (this.Model == null)
        return;
      this.properties = this.Model.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
      this.topProperties = this.properties.Where(p => this.TopPropertyNames.Contains(p.Name)).ToArray();
      this.remainingProperties = this.properties.Where(p => !this.TopPropertyNames.Contains(p.Name)).ToArray();
      // OrderBy is stable: with PropertyOrder [B, A] and properties A, B, C, C (index -1) comes
      // first, then B, then A, and unlisted properties keep their reflection order among
      // themselves.
      this.topProperties = this.topProperties.OrderBy(p => this.PropertyOrder.IndexOf(p.Name)).ToArray();
      this.remainingProperties = this.remainingProperties.OrderBy(p => this.PropertyOrder.IndexOf(p.Name)).ToArray();
    }

    private PropertyInfo[] properties;

    private PropertyInfo[] topProperties;

    private PropertyInfo[] remainingProperties;

    /// <summary>
    /// Flips only the local flag; the actual showing and hiding is done in the browser by Bootstrap
    /// through data-bs-toggle.
    /// </summary>
    private void toggleCollapse() => this._isCollapsed = !this._isCollapsed;
}
