namespace Melvelin.Ticketing.Core.Domain.Shared;

/// <summary>
/// How a dialog closed, as the int it reports.
/// </summary>
public enum DialogResult
{
    Ok = 1,
    Error = 2
}
