using Modules.Ticket.Cases;

namespace Modules.Ticket.Tickets
{
    /// <summary>
    /// The customer's new message on a ticket: NewMessageSupport's form and submit without the task
    /// number, sent as a customer message.
    /// </summary>
    public partial class NewMessageCustomer
    {
        protected override void OnInitialized()
        {
            base.OnInitialized();
            CaseInfo.Type = CaseType.Customer;
            CaseInfo.Status = (int)CaseStatuses.Send;
        }
    }
}
