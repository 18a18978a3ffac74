using Melvelin.Shared.Interfaces;
using Melvelin.Shared.RespondConsumer;

namespace Melvelin.Shared.Net.Http;

/// <summary>
/// Sends typed requests to the route and with the verb they carry, and unwraps the reply.
/// </summary>
public interface IHttpClientService
{
    Task<T> SendAsync<T>(IRequest request);
    void InitializeConsumerIndicatorHandler(IConsumerIndicatorHandler handler);
    HttpClient GetHttpClient();
}
