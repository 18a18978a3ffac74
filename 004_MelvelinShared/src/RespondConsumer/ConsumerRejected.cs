using System.Net;

namespace Melvelin.Shared.RespondConsumer;

/// <summary>
/// A call that the server answered with a non-success status.
/// </summary>
public class ConsumerRejected
{
    public HttpStatusCode StatusCode { get; set; }
}
