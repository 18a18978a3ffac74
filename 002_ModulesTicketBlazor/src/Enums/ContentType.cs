/*
 * Numbers four kinds of request body content, starting at zero.
 */
namespace Modules.Ticket.Blazor.Enums;

public enum ContentType
{
    StringContent = 0,
    JsonContent = 1,
    ByteArrayContent = 2,
    FormUrlEncodedContent = 3
}
