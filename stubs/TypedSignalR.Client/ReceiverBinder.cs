// Stand-in for the TypedSignalR.Client package, which no registry here serves: registers every
// method of T as a handler of the hub message of the same name, and the connection's lifecycle
// events when the receiver observes them. Disposing the result undoes all of it.
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace TypedSignalR.Client;

sealed class ReceiverBinder<T> : IReceiverBinder<T>
{
    public IDisposable Bind(HubConnection connection, T receiver)
    {
        var handlers = typeof(T).GetMethods()
            .Select(method => connection.On(
                method.Name,
                method.GetParameters().Select(parameter => parameter.ParameterType).ToArray(),
                args => (Task)method.Invoke(receiver, args)))
            .ToList();
        var observer = receiver as IHubConnectionObserver;
        if (observer != null)
        {
            connection.Closed += observer.OnClosed;
            connection.Reconnecting += observer.OnReconnecting;
            connection.Reconnected += observer.OnReconnected;
        }

        return new Registration(() =>
        {
            handlers.ForEach(handler => handler.Dispose());
            if (observer != null)
            {
                connection.Closed -= observer.OnClosed;
                connection.Reconnecting -= observer.OnReconnecting;
                connection.Reconnected -= observer.OnReconnected;
            }
        });
    }

    private sealed class Registration : IDisposable
    {
        private Action _undo;

        public Registration(Action undo)
        {
            _undo = undo;
        }

        public void Dispose()
        {
            _undo?.Invoke();
            _undo = null;
        }
    }
}
