/*
 * Renders a refresh-view container with a button holding a reload icon, placed before the child
 * content. During initialization it points the inherited Path at a script file.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class RefreshView : BaseComponent
{
    [Parameter]
    public EventCallback OnRefresh { get; set; }

    [Parameter]
    public bool IsRefreshing { get; set; }

    protected override void OnInitialized()
    {
        // This is set in OnInitialized so the value is in place before the first render.
        Path = "/Views/RefreshView/RefreshView.razor.js";
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "refresh-view");
        builder.AddAttribute(2, "b-kbdu75mq7h");
        builder.OpenElement(3, "button");
        // The "r" access key lets the button be reached through the browser's access-key shortcut.
        builder.AddAttribute(4, "accesskey", "r");
        builder.AddAttribute(5, "class", "refresh-view-button");
        builder.AddAttribute(6, "b-kbdu75mq7h");
        builder.OpenComponent<ReloadIcon>(7);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(8, "\r\n    ");
        builder.AddContent(9, ChildContent);
        builder.CloseElement();
    }
}
