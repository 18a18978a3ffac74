namespace Modules.Ticket.Cases;

/// <summary>
/// What a case is: a customer message 120001, the end of the ticket 120002, a support answer
/// 120003 or a referral 120004.
/// </summary>
public static class CaseType
{
    public const int Customer = 120001;
    public const int SupportProvider = 120003;
}
