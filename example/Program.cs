/*
 * Configuration supplies the hub settings, and bare arguments choose the device and number. The
 * provider hands out the client as ICstaSignalRClient, registered for ExampleClient from the
 * section that SignalROptions.SectionName names. After one time-bounded connect, each request is
 * awaited before the next is sent and its response is printed as JSON. The MakeCall response
 * supplies the connection that the later call steps use. The exit code is 1 when the connect fails
 * and 0 once every step has run.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Ralneren.Csta.SignalR.Client;
using Ralneren.Csta.Standard.Requests;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Public.MessageContracts.Requests;

namespace Example;

/// <summary>
/// Connects to the CSTA hub named in appsettings.json, then makes, holds, retrieves and clears a call
/// from a device (default 201) to a number (default 202), sets do-not-disturb and reads the history.
/// </summary>
public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        // Command-line values are added after the JSON file, so where a key appears in both, the
        // command-line value wins.
        var configuration = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json")
            .AddCommandLine(args)
            .Build();
        // Arguments starting with a dash are left to the configuration. For example, args 301
        // --SignalROptions:BaseUrl=x give device 301 and the default number 202.
        var positional = args.Where(arg => !arg.StartsWith("-")).ToArray();
        // ElementAtOrDefault gives null past the end of the array, so a missing position falls
        // back to the default.
        var device = positional.ElementAtOrDefault(0) ?? "201";
        var number = positional.ElementAtOrDefault(1) ?? "202";

        var services = new ServiceCollection();
        services.AddSignalRClient<ExampleClient>(configuration, SignalROptions.SectionName);
        // await using disposes the provider asynchronously when Main returns, together with any
        // disposable services it created.
        await using var provider = services.BuildServiceProvider();
        var client = provider.GetRequiredService<ICstaSignalRClient>();

        // The 20-second limit is passed only to the connect below; the requests after it get no
        // token.
        using var cancellation = new CancellationTokenSource(TimeSpan.FromSeconds(20));
        if (!await client.ConnectWithRetryAsync(token: cancellation.Token))
        {
            // If the key is absent, the interpolation leaves the address empty.
            Console.WriteLine($"The CSTA hub at {configuration["SignalROptions:BaseUrl"]} could not be reached.");
            return 1;
        }

        // The device id also serves as the user id of the application session.
        Print("StartApplicationSession", await client.StartApplicationSession(new StartApplicationSessionRequest
        {
            ApplicationInfo = new ApplicationInfo { ApplicationSpecificInfo = new ApplicationSpecificInfo { UserId = device } },
            RequestedSessionDuration = 300
        }));
        // The CSTA requests carry request ids 1 to 7 in the order they are sent; the history
        // request at the end carries no private data.
        Print("MonitorStart", await client.MonitorStart(new MonitorStartRequest { MonitorObject = new MonitorObject { DeviceObject = device }, PrivateData = new() { RequestId = "1" } }));
        var made = await client.MakeCall(new MakeCallRequest { CallingDevice = device, CalledDirectoryNumber = number, PrivateData = new() { RequestId = "2" } });
        Print("MakeCall", made);
        // The calling-device connection from MakeCall is passed unchanged to hold, retrieve and
        // clear, so all three name the call that was just made.
        var call = made.CallingDevice;
        Print("HoldCall", await client.HoldCall(new HoldCallRequest { CallToBeHeld = call, PrivateData = new() { RequestId = "3" } }));
        Print("RetrieveCall", await client.RetrieveCall(new RetrieveCallRequest { CallToBeRetrieved = call, PrivateData = new() { RequestId = "4" } }));
        Print("ClearConnection", await client.ClearConnection(new ClearConnectionRequest { ConnectionToBeCleared = call, PrivateData = new() { RequestId = "5" } }));
        Print("SetDoNotDisturb", await client.SetDoNotDisturb(new SetDoNotDisturbRequest { Device = device, DoNotDisturbOn = true, PrivateData = new() { RequestId = "6" } }));
        Print("GetDoNotDisturb", await client.GetDoNotDisturb(new GetDoNotDisturbRequest { Device = device, PrivateData = new() { RequestId = "7" } }));
        Print("GetDeviceCallHistory", await client.GetDeviceCallHistory(new GetDeviceCallHistoryRequest { DeviceId = device }));
        return 0;
    }

    /// <summary>
    /// Responses are serialized by their runtime type, because the parameter is typed object.
    /// </summary>
    private static void Print(string name, object response) =>
        Console.WriteLine($"{name}: {JsonSerializer.Serialize(response)}");
}
