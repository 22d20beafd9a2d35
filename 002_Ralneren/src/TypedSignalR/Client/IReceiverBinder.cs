/*
 * Contravariant binder that attaches a receiver to a connection, returning a disposable handle.
 */
using Microsoft.AspNetCore.SignalR.Client;
using System;

namespace TypedSignalR.Client
{
    interface IReceiverBinder<in T> : IReceiverBinder
    {
        IDisposable Bind(HubConnection connection, T receiver);
    }
}
