namespace Modules.Ticket.Cases;

/// <summary>
/// Case types of the actions taken on a ticket (see CaseType).
/// </summary>
public static class TicketAction
{
    public const int REFERRAL = 120004;
}
