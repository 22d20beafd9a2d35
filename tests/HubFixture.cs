/*
 * Hosts the CSTA hub in the test process and builds clients wired to it through the library's own
 * registration. xUnit calls InitializeAsync before the first test of a class that uses this
 * fixture, so BaseUrl and Clients are usable only after that. DisposeAsync shuts the host down
 * once the class is done.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Ralneren.Csta.SignalR.Abstractions;
using Ralneren.Csta.SignalR.Client;
using Xunit;

namespace Ralneren.Tests;

/// <summary>
/// The CSTA hub stand-in, started in-process on a free loopback port.
/// </summary>
public sealed class HubFixture : IAsyncLifetime
{
    private WebApplication _app;

    public string BaseUrl { get; private set; }

    /// <summary>
    /// The server-side hub context, used to push contract messages straight to connected clients.
    /// </summary>
    public IHubClients<ICstaClientContract> Clients =>
        _app.Services.GetRequiredService<IHubContext<CstaHub.CstaServerHub, ICstaClientContract>>().Clients;

    public async Task InitializeAsync()
    {
        // Port 0 makes Kestrel pick a free port, and the real address is known only after
        // StartAsync, so Urls is read afterwards.
        _app = CstaHub.Program.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
        await _app.StartAsync();
        BaseUrl = _app.Urls.Single();
    }

    public async Task DisposeAsync() => await _app.DisposeAsync();

    /// <summary>
    /// Writes the three settings under the chosen section, so tests can bind the client from a
    /// section other than the default.
    /// </summary>
    public static IConfiguration Configuration(string baseUrl, string section = SignalROptions.SectionName) =>
        new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            [section + ":BaseUrl"] = baseUrl,
            [section + ":CstaUrl"] = "/csta",
            [section + ":AuthUrl"] = "/Authentication"
        }).Build();

    /// <summary>
    /// Registers and resolves the client the way the library's users do.
    /// </summary>
    public static ICstaSignalRClient NewClient(string baseUrl)
    {
        var services = new ServiceCollection();
        services.AddSignalRClient<RecordingClient>(Configuration(baseUrl), SignalROptions.SectionName);
        return services.BuildServiceProvider().GetRequiredService<ICstaSignalRClient>();
    }

    public async Task<RecordingClient> Connected()
    {
        var client = NewClient(BaseUrl);
        // Connects with a fixed access token provider, and the test fails at once if connect
        // returns false.
        Assert.True(await client.ConnectWithRetryAsync(() => Task.FromResult("any-token")));
        return (RecordingClient)client;
    }
}
