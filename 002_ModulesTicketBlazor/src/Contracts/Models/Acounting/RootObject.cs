namespace Modules.Ticket.Blazor.Models.Acounting;

/// <summary>
/// The envelope of a success reply: {"data": ...}.
/// </summary>
public class RootObject<T>
{
    public T Data { get; set; }
}
