/*
 * Declares the messages the server pushes to connected clients: a disconnect request, then one
 * method per call, device, queue and monitor event, each taking that event's payload and returning
 * a Task.
 */
using System.Threading.Tasks;
using TypedSignalR.Client;
using Ralneren.Csta.Standard.Events;
using Ralneren.Public.MessageContracts.Events;

namespace Ralneren.Csta.SignalR.Abstractions;

/// <summary>
/// Receiver lets TypedSignalR.Client register an implementation of this interface as the handler
/// set on a HubConnection, matching each incoming message to a method by name.
/// </summary>
[Receiver]
public interface ICstaClientContract
{
    /// <summary>
    /// This broadcast method intiates a disconnect from the server.
    /// </summary>
    Task RequestClientDisconnect();
    Task ConnectionCleared(ConnectionClearedEvent message);
    Task Delivered(DeliveredEvent message);
    Task Established(EstablishedEvent message);
    Task Held(HeldEvent message);
    Task Retrieved(RetrievedEvent message);
    Task Transfered(TransferedEvent message);
    Task Diverted(DivertedEvent message);
    Task DoNotDisturb(DoNotDisturbEvent message);
    Task Forwarding(ForwardingEvent message);
    Task QueueMember(QueueMemberEvent message);
    Task MonitorStarted(MonitorStartedEvent message);
    Task QueueAdded(QueueAddedEvent message);
    Task QueueRemoved(QueueRemovedEvent message);
    Task QueueStatistics(QueueStatisticsEvent cstaEvent);
    Task OutgoingNumbers(OutgoingNumbersEvent cstaEvent);
    Task CallProfile(CallProfileEvent callProfileEvent);
    Task QueueCallHistory(QueueCallHistoryEvent queueCallHistoryEvent);
}
