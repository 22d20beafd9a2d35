/*
 * Creates hub connections to the CSTA endpoint, reading the configured options on every call and
 * passing the caller's token callback to the transport.
 */
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Options;
using System;
using System.Threading.Tasks;

namespace Ralneren.Csta.SignalR.Client;

internal class SignalRHubConnectionFactory : ISignalRHubConnectionFactory
{
    private readonly IOptions<SignalROptions> _options;

    public SignalRHubConnectionFactory(IOptions<SignalROptions> options)
    {
        _options = options;
    }

    public HubConnection CreateConnection(Func<Task<string>> accessTokenProvider)
    {
        var hubConnection = new HubConnectionBuilder()
            .WithUrl(_options.Value.BaseUrl+_options.Value.CstaUrl,
                options => options.AccessTokenProvider = accessTokenProvider)
            .WithAutomaticReconnect()
            .Build();

        return hubConnection;
    }
}
