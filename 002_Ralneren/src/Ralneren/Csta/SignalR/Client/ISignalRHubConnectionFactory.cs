/*
 * Builds a SignalR HubConnection from a callback that supplies the access token each time the
 * connection asks for one.
 */
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Threading.Tasks;

namespace Ralneren.Csta.SignalR.Client;

public interface ISignalRHubConnectionFactory
{
    /// <summary>
    /// Create connection
    /// </summary>
    /// <param name="accessTokenProvider"></param>
    /// <returns></returns>
    HubConnection CreateConnection(Func<Task<string>> accessTokenProvider);
}
