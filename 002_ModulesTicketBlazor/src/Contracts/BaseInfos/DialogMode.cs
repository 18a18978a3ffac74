namespace Modules.Ticket.BaseInfos;

/// <summary>
/// How a dialog closed, as the int it reports.
/// </summary>
public enum DialogMode
{
    Submit = 1,
    Cancel = 2
}
