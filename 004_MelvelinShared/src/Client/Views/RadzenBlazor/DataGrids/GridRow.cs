namespace Melvelin.Shared.Client.Views.RadzenBlazor.DataGrids;

/// <summary>
/// One grid row as the texts of its cells.
/// </summary>
public class GridRow
{
    public List<string> cellContent { get; set; }
}
