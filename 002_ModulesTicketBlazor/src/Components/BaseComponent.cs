using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Components;

/// <summary>
/// Base of Field, RefreshView, TabPanel and TabView: the inline style, CSS class and child content
/// they render, and the script path a derived view names.
/// </summary>
public abstract class BaseComponent : ComponentBase
{
    [Parameter]
    public string Style { get; set; }

    [Parameter]
    public string StyleClass { get; set; }

    [Parameter]
    public RenderFragment ChildContent { get; set; }

    protected string Path { get; set; }
}
