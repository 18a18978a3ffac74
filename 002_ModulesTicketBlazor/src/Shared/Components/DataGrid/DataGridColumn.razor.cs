/*
 * Backs a grid column header. Its parameters carry the title, styling, template and flags. Header
 * clicks and search-box changes are forwarded to the parent's callbacks.
 */
using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Shared.Components.DataGrid;

public partial class DataGridColumn
{
	#region Parameters
	[Parameter]
	public RenderFragment Template { get; set; }
	[Parameter] 
	public bool IsEmptyColumn { get; set; }

	[Parameter]
	public EventCallback<string?> OnColumnSearched { get; set; }

	[Parameter] 
	public EventCallback OnClick { get; set; }

	[Parameter]
	public string? Title { get; set; }

	[Parameter]
	public string? CustomStyle { get; set; }

	[Parameter]
	public string? CssClass { get; set; }

	[Parameter]
	public bool AllowFiltering { get; set; } = true;

	[Parameter]
	public bool SearchIcon { get; set; } = true;
	#endregion


	#region Methods

	private async Task OnClickAtHeader()
	{
		await OnClick.InvokeAsync();
	}

	private async Task SeachTextChanged(ChangeEventArgs eventArgs)
	{
		Console.WriteLine(eventArgs.Value?.ToString() ?? "");

		// A null input value reaches the callback as null, while the console line shows an empty
		// string.
		await OnColumnSearched.InvokeAsync(eventArgs.Value?.ToString()); 
	}

	#endregion


	
}
