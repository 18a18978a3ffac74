/*
 * Renders a flex container div whose class list is built from the parameters, or only the style
 * block when Hidden is true. The style block that defines .flexlayout is emitted on every render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Modules.Ticket.Blazor.Layout; 
public partial class FlexLayout : ComponentBase 
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<style>\r\n\t.flexlayout {\r\n\t\tdisplay: flex;\r\n\t}\r\n</style>");
        if (!Hidden)
        {
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "style", Style);
            // Pieces join with single spaces even when empty, so with the defaults and no
            // StyleClass the class is " align-items-center  gap-1 flexlayout"; Spacing feeds a
            // gap- utility class directly.
            __builder.AddAttribute(3, "class", StyleClass + " " + (Align ? "align-items-center" : "") + " " + (Vertical ? "flex-column" : "") + " gap-" + Spacing.ToString() + " flexlayout");
            __builder.AddContent(4, ChildContent);
            __builder.CloseElement();
        }
    }
    [Parameter]
    public string StyleClass { get; set; }

    [Parameter]
    public string Style { get; set; }

    [Parameter]
    public bool Vertical { get; set; }
    
    [Parameter]
    public bool Hidden { get; set; }

    [Parameter]
    public RenderFragment ChildContent { get; set; }

    [Parameter]
    public int Spacing { get; set; } = 1;

    [Parameter]
    public bool Align { get; set; } = true;
}
