/*
 * Overrides the base client's event handlers so that each passes its event name and payload to one
 * static helper, which writes a single console line and returns an already completed task.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Ralneren.Csta.SignalR.Client;
using Ralneren.Csta.Standard.Events;

namespace Example;

/// <summary>
/// Prints each event that the example's run brings, with its JSON.
/// </summary>
public class ExampleClient : BaseCstaSignalRClient
{
    public ExampleClient(ISignalRHubConnectionFactory connectionFactory) : base(connectionFactory)
    {
    }

    private static Task Print(string name, object message)
    {
        // The parameter is typed object, so JsonSerializer writes the payload by its runtime type,
        // with all its public properties; a null payload becomes the text null.
        Console.WriteLine($"event {name}: {JsonSerializer.Serialize(message)}");
        return Task.CompletedTask;
    }

    public override Task MonitorStarted(MonitorStartedEvent message) => Print(nameof(MonitorStarted), message);
    public override Task Delivered(DeliveredEvent message) => Print(nameof(Delivered), message);
    public override Task Held(HeldEvent message) => Print(nameof(Held), message);
    public override Task Retrieved(RetrievedEvent message) => Print(nameof(Retrieved), message);
    public override Task ConnectionCleared(ConnectionClearedEvent message) => Print(nameof(ConnectionCleared), message);
    public override Task DoNotDisturb(DoNotDisturbEvent message) => Print(nameof(DoNotDisturb), message);
    public override Task RequestClientDisconnect() => Print(nameof(RequestClientDisconnect), null);
    /// <summary>
    /// A close that reports no exception gives a null message, which prints as null.
    /// </summary>
    public override Task OnClosed(Exception exception) => Print(nameof(OnClosed), exception?.Message);
}
