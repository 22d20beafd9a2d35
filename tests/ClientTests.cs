/*
 * Exercises the SignalR CSTA client end to end against a hub hosted in the same process. The
 * registration tests build a service container with each AddSignalRClient overload and resolve the
 * client from it. The job tests connect a RecordingClient to the shared HubFixture hub, send typed
 * requests and await the events the hub pushes back through the client's overrides. Requests carry
 * a RequestId in their private data so that each response can be matched to its call. Each event
 * is awaited by handler name through RecordingClient.Received, which fails after ten seconds, and
 * most job tests dispose their client at the end.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Ralneren.Csta.SignalR.Abstractions;
using Ralneren.Csta.SignalR.Client;
using Ralneren.Csta.Standard.Events;
using Ralneren.Csta.Standard.Requests;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Public.MessageContracts.Events;
using Ralneren.Public.MessageContracts.Models;
using Ralneren.Public.MessageContracts.Requests;
using Xunit;

namespace Ralneren.Tests;

/// <summary>
/// An interface of the application's own, needed to test the overload that registers the client
/// under a service type other than ICstaSignalRClient.
/// </summary>
public interface IMyCstaClient : ICstaSignalRClient
{
}

/// <summary>
/// Inherits every recording override, so only the registration differs from RecordingClient; the
/// constructor just forwards the connection factory that the container supplies.
/// </summary>
public class MyCstaClient : RecordingClient, IMyCstaClient
{
    public MyCstaClient(ISignalRHubConnectionFactory connectionFactory) : base(connectionFactory)
    {
    }
}

/// <summary>
/// Checks registration without any hub: each container is only built and resolved, and the one
/// connection made here comes from the factory and is never started.
/// </summary>
public class RegistrationTests
{
    [Fact]
    public void EveryOverloadRegistersTheClientAsAsked()
    {
        // Named-section overload: options bind from the Telephony section that Configuration
        // wrote, so reading back this BaseUrl proves the section name was used. Two resolutions
        // giving the same instance show the client is a singleton.
        var keyed = new ServiceCollection()
            .AddSignalRClient<RecordingClient>(HubFixture.Configuration("http://keyed", "Telephony"), "Telephony")
            .BuildServiceProvider();
        Assert.Equal("http://keyed", keyed.GetRequiredService<IOptions<SignalROptions>>().Value.BaseUrl);
        Assert.Same(keyed.GetRequiredService<ICstaSignalRClient>(), keyed.GetRequiredService<ICstaSignalRClient>());

        // Lifetime overload: with Transient each resolution builds a new client, so the two
        // instances differ.
        var transient = new ServiceCollection()
            .AddSignalRClient<RecordingClient>(HubFixture.Configuration("http://transient"), ServiceLifetime.Transient)
            .BuildServiceProvider();
        Assert.NotSame(transient.GetRequiredService<ICstaSignalRClient>(), transient.GetRequiredService<ICstaSignalRClient>());

        // Two-type overload: the container maps IMyCstaClient to MyCstaClient.
        var own = new ServiceCollection()
            .AddSignalRClient<IMyCstaClient, MyCstaClient>(HubFixture.Configuration("http://own"), SignalROptions.SectionName)
            .BuildServiceProvider();
        Assert.IsType<MyCstaClient>(own.GetRequiredService<IMyCstaClient>());

        // The overload without a client type registers only the connection factory, so asking for
        // ICstaSignalRClient yields null while the factory still returns a connection.
        var factoryOnly = new ServiceCollection().AddSignalRClient(HubFixture.Configuration("http://factory")).BuildServiceProvider();
        Assert.Null(factoryOnly.GetService<ICstaSignalRClient>());
        Assert.NotNull(factoryOnly.GetRequiredService<ISignalRHubConnectionFactory>().CreateConnection(null));
    }
}

/// <summary>
/// All tests in this class share one HubFixture hub. Each test therefore uses its own device
/// numbers (701, the 100s, 200s, 300s and so on), which keeps the state the hub holds per device
/// out of another test's asserts.
/// </summary>
public class ClientJobTests : IClassFixture<HubFixture>
{
    private readonly HubFixture _hub;

    public ClientJobTests(HubFixture hub)
    {
        _hub = hub;
    }

    /// <summary>
    /// Builds the private data that carries a request id; the hub's answers echo it, and the tests
    /// use that as proof that a response belongs to the request sent.
    /// </summary>
    private static RequestResponsePrivateData Id(string requestId) => new() { RequestId = requestId };

    [Fact]
    public async Task ConnectReturnsTrueWhenUpAndAtOnceWhenConnected()
    {
        // Two concurrent connects on the same client both return true, so a second caller is not
        // refused while a connect is in progress; the 8 second source bounds the whole attempt.
        var client = (RecordingClient)HubFixture.NewClient(_hub.BaseUrl);
        using var connecting = new CancellationTokenSource(TimeSpan.FromSeconds(8));
        var both = await Task.WhenAll(client.ConnectWithRetryAsync(token: connecting.Token), client.ConnectWithRetryAsync(token: connecting.Token));
        Assert.Equal(new[] { true, true }, both);
        // This token is already cancelled, yet the call completes at once with true: once the
        // client is connected, connect returns without looking at the token.
        var again = client.ConnectWithRetryAsync(token: new CancellationToken(true));
        Assert.True(again.IsCompleted && await again);

        // The token given to connect bounds only the connect, not later calls.
        connecting.Cancel();
        // Device 701 was never set, so the hub answers false; what matters is that the call
        // succeeds after the connect token was cancelled.
        Assert.False((await client.GetDoNotDisturb(new GetDoNotDisturbRequest { Device = "701" })).DoNotDisturbOn);
        await client.DisposeAsync();
    }

    [Fact]
    public async Task ConnectReturnsFalseOnceCancelledAgainstAClosedPort()
    {
        // Binding port 0 lets the OS choose a free port, and stopping the listener right away
        // leaves nothing listening on it, so every connect attempt is refused.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        var client = HubFixture.NewClient($"http://127.0.0.1:{closedPort}");
        // Retries keep failing until this 500 ms token fires, and the client then returns false
        // rather than throwing.
        using var cancellation = new CancellationTokenSource(TimeSpan.FromMilliseconds(500));

        Assert.False(await client.ConnectWithRetryAsync(token: cancellation.Token));
    }

    [Fact]
    public async Task CallControlReachesTheHubAndBringsItsEvents()
    {
        var client = await _hub.Connected();

        // MakeCall from 101 to 102 returns the caller's connection; the Delivered event that
        // follows and every later request refer to its CallId.
        var made = await client.MakeCall(new MakeCallRequest { CallingDevice = "101", CalledDirectoryNumber = "102", PrivateData = Id("r1") });
        var call = made.CallingDevice;
        Assert.Equal("101", call.DeviceId);
        Assert.Equal("r1", made.PrivateData.RequestId);
        Assert.Equal(call.CallId, (await client.Received<DeliveredEvent>("Delivered")).Connection.CallId);

        // The called party's leg has the same CallId with device 102; answer, reconnect, pickup,
        // single-step transfer and deflect act on it.
        var leg = new Connection { CallId = call.CallId, DeviceId = "102" };
        Assert.Equal(leg.CallId, (await client.AnswerCall(new AnswerCallRequest { CallToBeAnswered = leg, PrivateData = Id("r2") })).AnsweredConnection.CallId);
        Assert.Equal("102", (await client.Received<EstablishedEvent>("Established")).AnsweringDevice.DeviceIdentifier);

        // Hold, then retrieve the caller's connection; each step pushes its own event, which is
        // awaited by handler name.
        Assert.Equal("r3", (await client.HoldCall(new HoldCallRequest { CallToBeHeld = call, PrivateData = Id("r3") })).PrivateData.RequestId);
        Assert.Equal(call.CallId, (await client.Received<HeldEvent>("Held")).HeldConnection.CallId);
        Assert.Equal("r4", (await client.RetrieveCall(new RetrieveCallRequest { CallToBeRetrieved = call, PrivateData = Id("r4") })).PrivateData.RequestId);
        Assert.Equal("101", (await client.Received<RetrievedEvent>("Retrieved")).RetrievingDevice.DeviceIdentifier);

        // Consultation, cancel, reconnect, digits and pickup are checked only through their echoed
        // request id or returned connection; no event is awaited for them.
        Assert.Equal("r5", (await client.ConsultationCall(new ConsultationCallRequest { ExistingCall = call, ConsultedDevice = "103", PrivateData = Id("r5") })).PrivateData.RequestId);
        Assert.Equal("r6", (await client.CancelConsultationCall(new CancelConsultationCallRequest { ExistingCall = call, PrivateData = Id("r6") })).PrivateData.RequestId);
        Assert.Equal(call.CallId, (await client.ReconnectCall(new ReconnectCallRequest { ActiveCall = leg, HeldCall = call, PrivateData = Id("r7") })).ReconnectedConnection.CallId);
        Assert.Equal("r8", (await client.GenerateDigits(new GenerateDigitsRequest { ConnectionToSendDigits = call, CharactersToSend = "12#", PrivateData = Id("r8") })).PrivateData.RequestId);
        Assert.Equal("r9", (await client.DirectedPickupCall(new DirectedPickupCallRequest { CallToBePickedUp = leg, RequestingDevice = new RequestingDevice { DeviceId = "104" }, PrivateData = Id("r9") })).PrivateData.RequestId);

        // Transfer yields a call with a new CallId, while the Transfered event still names the old
        // call as PrimaryOldCall.
        var transferred = await client.TransferCall(new TransferCallRequest { HeldCall = call, ActiveCall = leg, PrivateData = Id("r10") });
        Assert.NotEqual(call.CallId, transferred.TransferredCall.CallId);
        Assert.Equal(call.CallId, (await client.Received<TransferedEvent>("Transfered")).PrimaryOldCall.CallId);
        Assert.Equal("105", (await client.SingleStepTransferCall(new SingleStepTransferCallRequest { ActiveCall = leg, TransferredTo = "105", PrivateData = Id("r11") })).TransferredCall.DeviceId);

        // The deflect to 106 shows up as the Diverted event's new destination, and clearing the
        // caller's connection ends with ConnectionCleared for the original call.
        Assert.Equal("r12", (await client.DeflectCall(new DeflectCallRequest { CallToBeDiverted = leg, NewDestination = "106", PrivateData = Id("r12") })).PrivateData.RequestId);
        Assert.Equal("106", (await client.Received<DivertedEvent>("Diverted")).NewDestination.DeviceIdentifier);
        Assert.Equal("r13", (await client.ClearConnection(new ClearConnectionRequest { ConnectionToBeCleared = call, PrivateData = Id("r13") })).PrivateData.RequestId);
        Assert.Equal(call.CallId, (await client.Received<ConnectionClearedEvent>("ConnectionCleared")).DroppedConnection.CallId);
        await client.DisposeAsync();
    }

    [Fact]
    public async Task SessionAndMonitoringWork()
    {
        var client = await _hub.Connected();

        // A session request for a duration of 300 returns a non-empty session id and grants
        // exactly the duration asked for.
        var session = await client.StartApplicationSession(new StartApplicationSessionRequest
        {
            ApplicationInfo = new ApplicationInfo { ApplicationSpecificInfo = new ApplicationSpecificInfo { UserId = "alice", Password = "pw" } },
            RequestedSessionDuration = 300
        });
        Assert.NotEmpty(session.SessionId);
        Assert.Equal(300, session.ActualSessionDuration);

        // Monitoring device 201 returns a cross-reference id, which the MonitorStarted event also
        // reports, and brings an OutgoingNumbers event listing only 201.
        var monitor = await client.MonitorStart(new MonitorStartRequest { MonitorObject = new MonitorObject { DeviceObject = "201" }, PrivateData = Id("m1") });
        Assert.Equal("201", monitor.PrivateData.MonitoredConnection.DeviceId);
        Assert.Equal("m1", monitor.PrivateData.RequestId);
        Assert.Equal(monitor.MonitorCrossRefId, (await client.Received<MonitorStartedEvent>("MonitorStarted")).MonitoredConnection.MonitorCrossRefId);
        Assert.Equal("201", Assert.Single((await client.Received<OutgoingNumbersEvent>("OutgoingNumbers")).OutgoingNumbers).Number);

        // A second monitor, on a trunk, gets a cross-reference id distinct from the device
        // monitor's.
        var trunk = await client.MonitorTrunk(new MonitorTrunkRequest { MonitorObject = new MonitorObject { DeviceObject = "trunk1" }, PrivateData = Id("m2") });
        Assert.NotEqual(monitor.MonitorCrossRefId, trunk.MonitorCrossRefId);

        // A call from the monitored device 201 brings a Delivered event tagged with the device
        // monitor's id, and the snapshot of 201 then lists exactly that call.
        var call = (await client.MakeCall(new MakeCallRequest { CallingDevice = "201", CalledDirectoryNumber = "202", PrivateData = Id("m3") })).CallingDevice;
        Assert.Equal(monitor.MonitorCrossRefId, (await client.Received<DeliveredEvent>("Delivered")).MonitorCrossRefId);
        var snapshot = await client.SnapShotDevice(new SnapShotDeviceRequest { SnapshotObject = "201", PrivateData = Id("m4") });
        Assert.Equal(call.CallId, Assert.Single(snapshot.SnapshotData.SnapshotDeviceResponseInfo).CallId);
        Assert.Equal("m4", snapshot.PrivateData.RequestId);

        // MonitorStop answers with the cross-reference id it stopped.
        Assert.Equal(monitor.MonitorCrossRefId, await client.MonitorStop(new MonitorStopRequest { MonitorCrossRefId = monitor.MonitorCrossRefId, PrivateData = Id("m5") }));
        await client.DisposeAsync();
    }

    [Fact]
    public async Task DeviceFeaturesReturnWhatWasSet()
    {
        var client = await _hub.Connected();
        // A fixed UTC instant, so the expiration read back can be compared exactly.
        var expiration = new DateTime(2026, 12, 24, 18, 0, 0, DateTimeKind.Utc);

        // Setting DND on 301 pushes a DoNotDisturb event, and the get afterwards returns the same
        // flag and expiration; 302 was never set and reads false.
        await client.SetDoNotDisturb(new SetDoNotDisturbRequest { Device = "301", DoNotDisturbOn = true, DoNotDisturbExpiration = expiration, PrivateData = Id("d1") });
        Assert.True((await client.Received<DoNotDisturbEvent>("DoNotDisturb")).DoNotDisturbOn);
        var dnd = await client.GetDoNotDisturb(new GetDoNotDisturbRequest { Device = "301", PrivateData = Id("d2") });
        Assert.True(dnd.DoNotDisturbOn);
        Assert.Equal(expiration, dnd.DoNotDisturbExpiration);
        Assert.False((await client.GetDoNotDisturb(new GetDoNotDisturbRequest { Device = "302" })).DoNotDisturbOn);

        // Forwarding values travel as strings, ring duration included, and the get returns exactly
        // one entry holding what was set.
        await client.SetForwarding(new SetForwardingRequest { Device = "301", ForwardingType = "forwardBusy", ActivateForward = true, ForwardDN = "399", RingDuration = "20", PrivateData = Id("d3") });
        Assert.Equal("399", (await client.Received<ForwardingEvent>("Forwarding")).ForwardTo);
        var forward = Assert.Single((await client.GetForwarding(new GetForwardingRequest { Device = "301" })).ForwardingList);
        Assert.Equal(("forwardBusy", "399", "20"), (forward.ForwardingType, forward.ForwardDN, forward.RingDuration));

        // Call profile round trip: the event carries the new name, and the get returns id 4 with
        // that name.
        await client.SetCallProfile(new SetCallProfileRequest { Device = "301", CallProfile = new CallProfile { Id = 4, Name = "Meeting" }, PrivateData = Id("d4") });
        Assert.Equal("Meeting", (await client.Received<CallProfileEvent>("CallProfile")).CallProfile.Name);
        var profile = (await client.GetCallProfile(new GetCallProfileRequest { Device = "301" })).CallProfile;
        Assert.Equal((4, "Meeting"), (profile.Id, profile.Name));
        await client.DisposeAsync();
    }

    [Fact]
    public async Task QueuesKeepTheirMembers()
    {
        var client = await _hub.Connected();

        // Activating agent 401 in queue 400 pushes two events: QueueMember, with 401 as its sole
        // member, and QueueAdded for 400.
        await client.SetQueueMember(new SetQueueMemberRequest { Device = "400", AgentDN = "401", ActivateAgent = true, ActivateSip = true, PrivateData = Id("q1") });
        Assert.Equal("401", Assert.Single((await client.Received<QueueMemberEvent>("QueueMember")).MemberList).AgentDN);
        Assert.Equal("400", (await client.Received<QueueAddedEvent>("QueueAdded")).LocalNumber);
        var member = Assert.Single((await client.GetQueueMember(new GetQueueMemberRequest { Device = "400" })).MemberList);
        // ActiveMobile was not set in the request and reads false, while the two flags that were
        // set read true.
        Assert.True(member.Active && member.ActiveSip && !member.ActiveMobile);

        // One call goes into queue 400 before GetQueue, so the QueueStatistics event counts that
        // single call, still waiting, and lists 401 as the only agent.
        await client.MakeCall(new MakeCallRequest { CallingDevice = "410", CalledDirectoryNumber = "400", PrivateData = Id("q2") });
        var queue = await client.GetQueue(new GetQueueRequest { Device = "400", PrivateData = Id("q3") });
        Assert.Equal(("400", "q3"), (queue.QueueDevice.DeviceIdentifier, queue.PrivateData.RequestId));
        var statistics = await client.Received<QueueStatisticsEvent>("QueueStatistics");
        Assert.Equal((1, 1), (statistics.TotalNoOfCalls, statistics.WaitingCalls));
        Assert.Equal("401", Assert.Single(statistics.Agents).Device.DeviceIdentifier);

        // Deactivating the agent pushes QueueRemoved, yet 401 stays in the member list, now
        // inactive.
        await client.SetQueueMember(new SetQueueMemberRequest { Device = "400", AgentDN = "401", ActivateAgent = false, PrivateData = Id("q4") });
        Assert.Equal("400", (await client.Received<QueueRemovedEvent>("QueueRemoved")).LocalNumber);
        Assert.False(Assert.Single((await client.GetQueueMember(new GetQueueMemberRequest { Device = "400" })).MemberList).Active);
        await client.DisposeAsync();
    }

    [Fact]
    public async Task CallHistoryFollowsTheCallsMade()
    {
        var client = await _hub.Connected();
        // 501 calls 500 and 500 answers; 502 then calls 500 and nobody answers, so that call is
        // recorded as missed.
        var answered = (await client.MakeCall(new MakeCallRequest { CallingDevice = "501", CalledDirectoryNumber = "500", PrivateData = Id("h1") })).CallingDevice;
        await client.AnswerCall(new AnswerCallRequest { CallToBeAnswered = new Connection { CallId = answered.CallId, DeviceId = "500" }, PrivateData = Id("h2") });
        var missed = (await client.MakeCall(new MakeCallRequest { CallingDevice = "502", CalledDirectoryNumber = "500", PrivateData = Id("h3") })).CallingDevice;

        // The caller's history holds one Outgoing entry, numbered with the called party.
        var outgoing = Assert.Single((await client.GetDeviceCallHistory(new GetDeviceCallHistoryRequest { DeviceId = "501" })).Calls);
        Assert.Equal((answered.CallId, "500", DeviceCallType.Outgoing), (outgoing.CallId, outgoing.Number, outgoing.Type));
        // The called device lists the answered call before the missed one, in the order the calls
        // were made.
        var incoming = (await client.GetDeviceCallHistory(new GetDeviceCallHistoryRequest { DeviceId = "500" })).Calls;
        Assert.Equal(new[] { DeviceCallType.Answered, DeviceCallType.Missed }, incoming.Select(call => call.Type));

        // The queue history for 500 records the same two calls by caller number, and none of them
        // is handled yet.
        var queue = await client.GetQueueCallHistory(new GetQueueCallHistoryRequest { DeviceId = "500" });
        Assert.Equal(new[] { ("501", QueueCallType.Answered), ("502", QueueCallType.Missed) }, queue.Calls.Select(call => (call.CallerNumber, call.Type)));
        Assert.All(queue.Calls, call => Assert.False(call.Handled));

        // Marking the missed call handled returns it updated and pushes a QueueCallHistory event
        // for it; a fresh read then shows the flag set.
        var handled = await client.SetQueueCallHandled(new SetQueueCallHandledRequest { DeviceId = "500", CallId = missed.CallId, Handled = true });
        Assert.True(handled.Call.Handled);
        Assert.Equal(missed.CallId, (await client.Received<QueueCallHistoryEvent>("QueueCallHistory")).Call.CallId);
        Assert.True((await client.GetQueueCallHistory(new GetQueueCallHistoryRequest { DeviceId = "500" })).Calls.Single(call => call.CallId == missed.CallId).Handled);
        await client.DisposeAsync();
    }

    [Fact]
    public async Task EveryPushedEventReachesItsOverride()
    {
        var client = await _hub.Connected();

        // Walks every method of the client contract, pushes each one from the server side and
        // awaits the override of the same name on this client.
        foreach (var method in typeof(ICstaClientContract).GetMethods())
        {
            // One default instance per parameter. A method without parameters gets an empty array,
            // and its override records its own name, so the expected type falls back to string.
            var message = method.GetParameters().Select(parameter => Activator.CreateInstance(parameter.ParameterType)).ToArray();
            // Clients.All reaches every connection on the hub, this client among them. The awaited
            // Task ends when the send is done, not when the client has handled it, which is why
            // Received waits next.
            await (Task)method.Invoke(_hub.Clients.All, message);
            var received = await client.Received(method.Name);
            Assert.Equal(message.FirstOrDefault()?.GetType() ?? typeof(string), received.GetType());
        }
        // Pins the contract at 18 methods, the same number as RecordingClient's overrides other
        // than the connection lifecycle ones, so a change to the contract makes this test fail.
        Assert.Equal(18, typeof(ICstaClientContract).GetMethods().Length);
        await client.DisposeAsync();
    }

    [Fact]
    public async Task DisposeClosesAndALaterConnectStartsAnew()
    {
        var client = await _hub.Connected();

        // Disposing closes the connection, which raises OnClosed.
        await client.DisposeAsync();
        await client.Received("OnClosed");

        // Without this, the next wait for OnClosed would return the first closure, already
        // completed, instead of waiting for the new one.
        client.Forget("OnClosed");
        // Connecting after dispose builds the connection anew and succeeds, and the DND round trip
        // that follows proves it works.
        Assert.True(await client.ConnectWithRetryAsync());
        await client.SetDoNotDisturb(new SetDoNotDisturbRequest { Device = "601", DoNotDisturbOn = true, PrivateData = Id("x1") });
        Assert.Equal("601", (await client.Received<DoNotDisturbEvent>("DoNotDisturb")).Device.DeviceIdentifier);
        await client.DisposeAsync();
        await client.Received("OnClosed");
    }

    [Fact]
    public async Task DisposingTheContainerClosesTheClient()
    {
        // Runs once with async and once with sync disposal of the provider; each pass has a new
        // provider and a new client, so no Forget is needed.
        foreach (var synchronously in new[] { false, true })
        {
            var provider = new ServiceCollection()
                .AddSignalRClient<RecordingClient>(HubFixture.Configuration(_hub.BaseUrl), SignalROptions.SectionName)
                .BuildServiceProvider();
            var client = (RecordingClient)provider.GetRequiredService<ICstaSignalRClient>();
            Assert.True(await client.ConnectWithRetryAsync());

            if (synchronously)
            {
                // The synchronous path is checked as well, and OnClosed is awaited in the same
                // way.
                provider.Dispose();
            }
            else
            {
                await provider.DisposeAsync();
            }
            await client.Received("OnClosed");
        }
    }

    [Fact]
    public async Task ReconnectingAndReconnectedFireWhenTheHubRestarts()
    {
        // Port 0 lets the first host pick a free port; this host is separate from the fixture so
        // it can be stopped.
        var urls = new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" };
        var first = CstaHub.Program.Build(urls);
        await first.StartAsync();
        // Puts the bound address in place of port 0, so the second host listens where the client's
        // reconnect attempts keep aiming.
        urls[1] = first.Urls.Single();
        var client = (RecordingClient)HubFixture.NewClient(urls[1]);
        Assert.True(await client.ConnectWithRetryAsync());

        // Stopping the host drops the connection, and the client starts reconnecting instead of
        // closing.
        await first.StopAsync();
        await client.Received("OnReconnecting");
        // A second host on the same address lets a reconnect attempt succeed, which raises
        // OnReconnected; await using disposes this host at the end of the test.
        await using var second = CstaHub.Program.Build(urls);
        await second.StartAsync();
        await client.Received("OnReconnected");
        await client.DisposeAsync();
        // The first host was only stopped, so it is disposed here.
        await first.DisposeAsync();
    }
}
