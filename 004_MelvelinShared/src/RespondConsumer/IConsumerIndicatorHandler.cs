using Melvelin.Shared.Interfaces;

namespace Melvelin.Shared.RespondConsumer;

/// <summary>
/// Told by the HTTP client service before and after each request and when a call is rejected.
/// </summary>
public interface IConsumerIndicatorHandler
{
    Task OnSending<T>(T request) where T : IRequest;
    Task OnFinished<T>(T request) where T : IRequest;
    Task OnConsumerRejected(ConsumerRejected consumerRejected);
}
