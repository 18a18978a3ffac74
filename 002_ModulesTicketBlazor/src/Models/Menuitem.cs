/*
 * Menu model types. MenuItem describes one entry: labels, icon, URL or router link with query
 * parameters, styling, badge, disabled and visible flags, and a nested Items list that forms
 * submenus. MenuItemCommandEvent bundles an item with the event that triggered it and its index.
 * An item can also raise a parameterless ItemTrigerred event when Trriger is set.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;

namespace Modules.Ticket.Blazor.Models;

public class MenuItemCommandEvent
{
    public System.EventArgs OriginalEvent { get; set; }
    public MenuItem Item { get; set; }
    public int Index { get; set; }
}
public class MenuItem
{
    public MenuItem()
    {
    }

    public string? Label { get; set; }
    public string? EnLabel { get; set; }
    public string? Icon { get; set; }
    public string? Url { get; set; }
    public string? RouterLink { get; set; }
    public Dictionary<string, object>? QueryParams { get; set; }
    public Dictionary<string, object>? RouterLinkActiveOptions { get; set; }
    public string? ItemStyleClass { get; set; }
    public List<MenuItem>? Items { get; set; }
    /// <summary>
    /// Blazor renders a MarkupString as raw HTML rather than encoded text.
    /// </summary>
    public MarkupString? HtmlContent { get; set; }
    public string? StyleClass { get; set; }
    public string? Style { get; set; }
    public string? ItemStyle { get; set; }

    public string? Title { get; set; }
    public string? Target { get; set; }
    public bool Disabled { get; set; }
    /// <summary>
    /// Visible is a plain bool, so a new item stays hidden until set true.
    /// </summary>
    public bool Visible { get; set; }
    public string? Badge { get; set; }
    public string? BadgeStyleClass { get; set; }

    public event Invoker? ItemTrigerred;
    /// <summary>
    /// Write-only: assigning true raises ItemTrigerred when a handler is attached; assigning false
    /// does nothing.
    /// </summary>
    public bool Trriger { set
        {
            if (value)
            {
                ItemTrigerred?.Invoke();
                value = false;
            }
        }
    }
    public delegate void Invoker();
}
