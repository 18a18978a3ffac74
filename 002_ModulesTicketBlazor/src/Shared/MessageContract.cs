/*
 * A result envelope: IsSuccess flags the outcome, Result holds the payload and Error carries a
 * code.
 */
namespace Modules.Ticket.Blazor.Shared
{
    public class MessageContract<T>
    {
        public T? Result { get; set; }

        public Error? Error { get; set; }

        public bool IsSuccess { get; set; }
    }

    public class Error
    {
        public string? Code { get; set; }
    }
}
