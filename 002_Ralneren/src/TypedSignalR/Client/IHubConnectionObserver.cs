/*
 * Callbacks whose signatures match the HubConnection Closed, Reconnected and Reconnecting event
 * handlers.
 */
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Threading.Tasks;

namespace TypedSignalR.Client
{
    interface IHubConnectionObserver
    {
        Task OnClosed(Exception exception);
        Task OnReconnected(string connectionId);
        Task OnReconnecting(Exception exception);
    }
}
