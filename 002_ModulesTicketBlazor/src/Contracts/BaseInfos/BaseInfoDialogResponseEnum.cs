namespace Modules.Ticket.BaseInfos;

/// <summary>
/// How a base info dialog closed.
/// </summary>
public enum BaseInfoDialogResponseEnum
{
    Save = 1,
    Faild = 2
}
