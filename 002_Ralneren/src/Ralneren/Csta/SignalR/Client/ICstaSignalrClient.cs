using System.Threading.Tasks;
using System;
using Ralneren.Csta.SignalR.Abstractions;

namespace Ralneren.Csta.SignalR.Client;

/// <summary>
/// Combines both hub contracts with the connection lifecycle callbacks, so one object can send
/// calls and receive messages.
/// </summary>
public interface ICstaSignalRClient : ICstaClientContract, ICstaServerContract
{
    /// <summary>
    /// On closed
    /// </summary>
    /// <param name="exception"></param>
    Task OnClosed(Exception exception);
    /// <summary>
    /// On reconnected
    /// </summary>
    /// <param name="connectionId"></param>
    Task OnReconnected(string connectionId);
    /// <summary>
    /// On reconnecting
    /// </summary>
    /// <param name="exception"></param>
    Task OnReconnecting(Exception exception);
}
