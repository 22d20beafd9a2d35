using System.Threading.Tasks;
using System;
using System.Threading;
using Ralneren.Csta.SignalR.Abstractions;

namespace Ralneren.Csta.SignalR.Client;

/// <summary>
/// Combines both hub contracts with the connection lifecycle callbacks, so one object can send
/// calls and receive messages.
/// </summary>
public interface ICstaSignalRClient : ICstaClientContract, ICstaServerContract
{
    /// <summary>
    /// Connect, retrying until started or the token is canceled
    /// </summary>
    /// <param name="accessTokenProvider"></param>
    /// <param name="token"></param>
    Task<bool> ConnectWithRetryAsync(Func<Task<string>> accessTokenProvider = null, CancellationToken token = default);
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
