namespace Modules.Ticket.Cases;

/// <summary>
/// Case status values as the int a CreateCaseRequest carries.
/// </summary>
public static class CaseStatus
{
    /// <summary>A support answer, waiting for the customer.</summary>
    public const int Pending = (int)CaseStatuses.Reply;
}
