/*
 * Layout that renders only the routed page Body and adds no surrounding markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Layout;

public partial class LoginLayout :LayoutComponentBase 
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddContent(0, Body);
    }
}
