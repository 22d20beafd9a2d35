/*
 * Records each message that the hub delivers to a client override, keyed by the override's name,
 * so that tests can await it. Each name maps to one TaskCompletionSource, created by whichever
 * comes first, the arrival or the test's Received call, so their order does not matter. Only the
 * first arrival per name is kept until Forget removes the entry.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xunit;
using Ralneren.Csta.SignalR.Client;
using Ralneren.Csta.Standard.Events;
using Ralneren.Public.MessageContracts.Events;

namespace Ralneren.Tests;

/// <summary>
/// A client as a user writes one: every override records what it received, by handler name.
/// </summary>
public class RecordingClient : BaseCstaSignalRClient
{
    /// <summary>
    /// SignalR callbacks and the test thread both reach this map, hence the concurrent dictionary.
    /// </summary>
    private readonly ConcurrentDictionary<string, TaskCompletionSource<object>> _received = new();

    public RecordingClient(ISignalRHubConnectionFactory connectionFactory) : base(connectionFactory)
    {
    }

    /// <summary>
    /// WaitAsync throws TimeoutException after ten seconds, so an event that never arrives fails
    /// the test instead of hanging it.
    /// </summary>
    public Task<object> Received(string name) =>
        Arrival(name).Task.WaitAsync(TimeSpan.FromSeconds(10));

    public async Task<T> Received<T>(string name) => Assert.IsType<T>(await Received(name));

    /// <summary>
    /// After this, the next Received call or arrival for the name starts a fresh completion source.
    /// </summary>
    public void Forget(string name) => _received.TryRemove(name, out _);

    /// <summary>
    /// RunContinuationsAsynchronously keeps the awaiting test from running inline on the thread
    /// that delivered the message.
    /// </summary>
    private TaskCompletionSource<object> Arrival(string name) =>
        _received.GetOrAdd(name, _ => new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously));

    /// <summary>
    /// CallerMemberName supplies the calling override's name, for example Delivered, so each
    /// override needs only Record(message).
    /// </summary>
    private Task Record(object message, [CallerMemberName] string name = null)
    {
        // TrySetResult ignores later arrivals. A null message, as from a clean close or the
        // parameterless RequestClientDisconnect, is stored as the name, so Received still
        // completes.
        Arrival(name).TrySetResult(message ?? name);
        return Task.CompletedTask;
    }

    public override Task OnClosed(Exception exception) => Record(exception);
    public override Task OnReconnecting(Exception exception) => Record(exception);
    public override Task OnReconnected(string connectionId) => Record(connectionId);
    public override Task RequestClientDisconnect() => Record(null);
    public override Task ConnectionCleared(ConnectionClearedEvent message) => Record(message);
    public override Task Delivered(DeliveredEvent message) => Record(message);
    public override Task Established(EstablishedEvent message) => Record(message);
    public override Task Held(HeldEvent message) => Record(message);
    public override Task Retrieved(RetrievedEvent message) => Record(message);
    public override Task Transfered(TransferedEvent message) => Record(message);
    public override Task Diverted(DivertedEvent message) => Record(message);
    public override Task DoNotDisturb(DoNotDisturbEvent message) => Record(message);
    public override Task Forwarding(ForwardingEvent message) => Record(message);
    public override Task QueueMember(QueueMemberEvent message) => Record(message);
    public override Task MonitorStarted(MonitorStartedEvent message) => Record(message);
    public override Task QueueAdded(QueueAddedEvent message) => Record(message);
    public override Task QueueRemoved(QueueRemovedEvent message) => Record(message);
    public override Task QueueStatistics(QueueStatisticsEvent cstaEvent) => Record(cstaEvent);
    public override Task OutgoingNumbers(OutgoingNumbersEvent cstaEvent) => Record(cstaEvent);
    public override Task CallProfile(CallProfileEvent callProfileEvent) => Record(callProfileEvent);
    public override Task QueueCallHistory(QueueCallHistoryEvent queueCallHistoryEvent) => Record(queueCallHistoryEvent);
}
