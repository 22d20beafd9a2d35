/*
 * Covariant factory that produces a typed hub invoker from a connection and cancellation token.
 */
using Microsoft.AspNetCore.SignalR.Client;
using System.Threading;

namespace TypedSignalR.Client
{
    interface IHubInvokerFactory<out T> : IHubInvokerFactory
    {
        T CreateHubInvoker(HubConnection connection, CancellationToken cancellationToken);
    }
}
