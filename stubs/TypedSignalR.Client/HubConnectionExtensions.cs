// Stand-in for the TypedSignalR.Client package, which no registry here serves: the HubConnection
// extensions that the client calls, going through the invoker factory and the receiver binder.
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Threading;

namespace TypedSignalR.Client;

static class HubConnectionExtensions
{
    public static T CreateHubProxy<T>(this HubConnection connection, CancellationToken cancellationToken = default)
    {
        return new HubInvokerFactory<T>().CreateHubInvoker(connection, cancellationToken);
    }

    public static IDisposable Register<T>(this HubConnection connection, T receiver)
    {
        return new ReceiverBinder<T>().Bind(connection, receiver);
    }
}
