/*
 * Wraps one SignalR hub connection for a CSTA client. ConnectWithRetryAsync builds the connection
 * through the injected factory the first time it runs, creates a typed proxy for server calls and
 * registers the instance itself as the receiver of server-pushed events. It then retries
 * StartAsync until the start succeeds or the token is cancelled. Every request method forwards
 * unchanged to that proxy, so requests need ConnectWithRetryAsync to have run first, because
 * before it the proxy field is null. Event handlers and lifecycle hooks are virtual no-ops for
 * subclasses to override, and both dispose paths release connection, subscription and proxy and
 * then null the fields.
 */
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Threading;
using System.Threading.Tasks;
using TypedSignalR.Client;
using Ralneren.Csta.SignalR.Abstractions;
using Ralneren.Csta.Standard;
using Ralneren.Csta.Standard.Events;
using Ralneren.Csta.Standard.Requests;
using Ralneren.Public.MessageContracts.Events;
using Ralneren.Public.MessageContracts.Requests;
using Ralneren.Public.MessageContracts.Responses;

namespace Ralneren.Csta.SignalR.Client;

/// <summary>
/// Declared abstract so callers derive from it and override handlers; the class itself declares no
/// abstract members.
/// </summary>
public abstract class BaseCstaSignalRClient : ICstaSignalRClient, IHubConnectionObserver, IAsyncDisposable, IDisposable
{
    /// <summary>
    /// Used only when _connection is null, so once per connection lifetime.
    /// </summary>
    private readonly ISignalRHubConnectionFactory _connectionFactory;
    /// <summary>
    /// Null until the first ConnectWithRetryAsync and again after disposal; a non-null value is
    /// reused by later connect calls, so the token provider passed on the first call stays in
    /// effect.
    /// </summary>
    private HubConnection _connection;
    /// <summary>
    /// Typed proxy for the server contract that every request method calls through; it is created
    /// together with the connection.
    /// </summary>
    private ICstaServerContract _hubProxy;
    /// <summary>
    /// Handle of the receiver registration; it is released on disposal together with the connection
    /// and proxy.
    /// </summary>
    private IDisposable _subscription;
    public BaseCstaSignalRClient(ISignalRHubConnectionFactory connectionFactory)
    {
        _connectionFactory = connectionFactory;
    }

    /// <summary>
    /// Returns true once connected and false only when the token is cancelled; failed starts are
    /// never rethrown. Example: if the token is cancelled during the 5 s wait, the wait still
    /// completes, and if the next StartAsync throws with the cancelled token, the first filter
    /// returns false.
    /// </summary>
    public virtual async Task<bool> ConnectWithRetryAsync(Func<Task<string>> accessTokenProvider = null, CancellationToken token = default)
    {
        // Keep trying to until we can start or the token is canceled.
        if (_connection?.State == HubConnectionState.Connected)
        {
            // Avoids a second StartAsync on a connection that is already live.
            return true;
        }
        if (_connection == null)
        {
            // Proxy and registration are made only together with a new connection, so they stay
            // bound to that connection.
            _connection = _connectionFactory.CreateConnection(accessTokenProvider);

            //// Register this instance to handle server calls.
            //// This instance handles the events and messages sent from the api
            _hubProxy = _connection.CreateHubProxy<ICstaServerContract>();
            // Registering before StartAsync puts the handlers in place before the server can push
            // any event.
            _subscription = _connection.Register<ICstaClientContract>(this);
        }
        while (true)
        {
#pragma warning disable CA1031 // Do not catch general exception types
            // Exception filters are tried in order, so a cancelled token yields false even if
            // another caller connected meanwhile. The retry wait ignores the token, so
            // cancellation takes effect only at the next StartAsync.
            try
            {
                // Returns only once it has started; every other failure is retried with no
                // limit on attempts.
                await _connection.StartAsync(token);
                return true;
            }
            catch when (token.IsCancellationRequested)
            {
                return false;
            }
            catch when (_connection.State == HubConnectionState.Connected)
            {
                // Another call started the connection meanwhile.
                return true;
            }
            catch
            {
                // Failed to connect, trying again in 5000 ms.
                await Task.Delay(5000, CancellationToken.None);
            }

#pragma warning restore CA1031 // Do not catch general exception types
        }
    }

    /// <summary>
    /// Connection observer hook; the base does nothing, so closing goes unnoticed unless a subclass
    /// overrides it.
    /// </summary>
    public virtual Task OnClosed(Exception exception)
    {
        // Closed
        return Task.CompletedTask;
    }

    /// <summary>
    /// No-op hook like OnClosed; the new connection id is passed to overrides.
    /// </summary>
    public virtual Task OnReconnected(string connectionId)
    {
        // Reconnected
        return Task.CompletedTask;
    }

    /// <summary>
    /// No-op hook; the exception that triggered reconnection is passed to overrides.
    /// </summary>
    public virtual Task OnReconnecting(Exception exception)
    {
        // Reconnecting
        return Task.CompletedTask;
    }

    #region DisposeAsync

    /// <summary>
    /// Async resources are released first, then Dispose(false) only sets the flag because the
    /// fields are already null, and finally finalization is suppressed.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await DisposeAsyncCore().ConfigureAwait(false);

        Dispose(false);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases connection, subscription and proxy in that order. Each step checks its own field,
    /// so calling this again on nulled fields does nothing, and it never reads _disposedValue.
    /// </summary>
    protected virtual async ValueTask DisposeAsyncCore()
    {
        if (_connection is object)
        {
            await _connection.DisposeAsync().ConfigureAwait(false);
        }

        // Prefers async disposal of the subscription when supported, otherwise falls back to
        // synchronous Dispose.
        if (_subscription is IAsyncDisposable asyncSub)
        {
            await asyncSub.DisposeAsync().ConfigureAwait(false);
        }
        else if (_subscription is object)
        {
            _subscription.Dispose();
        }

        // The proxy is disposed only if it implements one of the dispose interfaces; otherwise it
        // is just dropped.
        if (_hubProxy is IAsyncDisposable asyncDisposable)
        {
            await asyncDisposable.DisposeAsync().ConfigureAwait(false);
        }
        else if (_hubProxy is IDisposable disposableProxy)
        {
            disposableProxy.Dispose();
        }

        // With the fields nulled, a later ConnectWithRetryAsync builds a fresh connection, since
        // it checks only _connection.
        _connection = null;
        _subscription = null;
        _hubProxy = null;
    }

    #endregion DisposeAsync

    #region IDisposable Support

    /// <summary>
    /// Guards Dispose(bool) alone; the async path does not consult it.
    /// </summary>
    private bool _disposedValue;

    /// <summary>
    /// With disposing false, as called from DisposeAsync, no field is touched and the object is
    /// only marked disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                // Each field is disposed on this path if it implements IDisposable; the connection,
                // which is only async disposable, is disposed by waiting for its DisposeAsync.
                if (_connection is IDisposable conn)
                {
                    conn.Dispose();
                }
                else if (_connection is object)
                {
                    // Blocks the calling thread until the async disposal of the connection
                    // finishes.
                    _connection.DisposeAsync().AsTask().GetAwaiter().GetResult();
                }
                if (_subscription is IDisposable subs)
                {
                    subs.Dispose();
                }
                if (_hubProxy is IDisposable proxy)
                {
                    proxy.Dispose();
                }

                // Nulling matches the async path, so either dispose route leaves the same empty
                // state.
                _connection = null;
                _subscription = null;
                _hubProxy = null;
            }

            // Set in both modes, so after either dispose route a further Dispose() returns at
            // once.
            _disposedValue = true;
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable Support

    #region ICstaClientContract

    /// <summary>
    /// Client contract handlers, invoked by the server through the registration made in
    /// ConnectWithRetryAsync. Each returns a completed task, so an event is ignored unless a
    /// subclass overrides its handler.
    /// </summary>
    public virtual Task RequestClientDisconnect()
    {
        return Task.CompletedTask;
    }

    public virtual Task ConnectionCleared(ConnectionClearedEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task Delivered(DeliveredEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task Established(EstablishedEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task Held(HeldEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task Retrieved(RetrievedEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task Transfered(TransferedEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task Diverted(DivertedEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task DoNotDisturb(DoNotDisturbEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task Forwarding(ForwardingEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task QueueMember(QueueMemberEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task MonitorStarted(MonitorStartedEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task QueueAdded(QueueAddedEvent message)
    {
        return Task.CompletedTask;
    }

    public virtual Task QueueRemoved(QueueRemovedEvent message)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// The statistics and history handlers below name their parameter differently but behave like
    /// the others.
    /// </summary>
    public virtual Task QueueStatistics(QueueStatisticsEvent cstaEvent)
    {
        return Task.CompletedTask;
    }

    public virtual Task OutgoingNumbers(OutgoingNumbersEvent cstaEvent)
    {
        return Task.CompletedTask;
    }

    public virtual Task CallProfile(CallProfileEvent callProfileEvent)
    {
        return Task.CompletedTask;
    }

    public virtual Task QueueCallHistory(QueueCallHistoryEvent queueCallHistoryEvent)
    {
        return Task.CompletedTask;
    }

    #endregion

    #region ICstaServerContract

    /// <summary>
    /// Each request returns the proxy task without awaiting it, so a server-side failure surfaces
    /// to whoever awaits the result; a subclass can override a request to add behaviour.
    /// </summary>
    public virtual Task<AnswerCallResponse> AnswerCall(AnswerCallRequest request)
    {
        return _hubProxy.AnswerCall(request);
    }

    public virtual Task<CancelConsultationCallResponse> CancelConsultationCall(CancelConsultationCallRequest request)
    {
        return _hubProxy.CancelConsultationCall(request);
    }

    public virtual Task<ClearConnectionResponse> ClearConnection(ClearConnectionRequest request)
    {
        return _hubProxy.ClearConnection(request);
    }

    public virtual Task<ConsultationCallResponse> ConsultationCall(ConsultationCallRequest request)
    {
        return _hubProxy.ConsultationCall(request);
    }

    public virtual Task<DeflectCallResponse> DeflectCall(DeflectCallRequest request)
    {
        return _hubProxy.DeflectCall(request);
    }

    public virtual Task<DirectedPickupCallResponse> DirectedPickupCall(DirectedPickupCallRequest request)
    {
        return _hubProxy.DirectedPickupCall(request);
    }

    public virtual Task<GetCallProfileResponse> GetCallProfile(GetCallProfileRequest request)
    {
        return _hubProxy.GetCallProfile(request);
    }

    public virtual Task<GetDoNotDisturbResponse> GetDoNotDisturb(GetDoNotDisturbRequest request)
    {
        return _hubProxy.GetDoNotDisturb(request);
    }

    public virtual Task<GetForwardingResponse> GetForwarding(GetForwardingRequest request)
    {
        return _hubProxy.GetForwarding(request);
    }

    public virtual Task<GetQueueResponse> GetQueue(GetQueueRequest request)
    {
        return _hubProxy.GetQueue(request);
    }

    public virtual Task<GetQueueMemberResponse> GetQueueMember(GetQueueMemberRequest request)
    {
        return _hubProxy.GetQueueMember(request);
    }

    public virtual Task<GenerateDigitsResponse> GenerateDigits(GenerateDigitsRequest request)
    {
        return _hubProxy.GenerateDigits(request);
    }

    public virtual Task<HoldCallResponse> HoldCall(HoldCallRequest request)
    {
        return _hubProxy.HoldCall(request);
    }

    public virtual Task<MakeCallResponse> MakeCall(MakeCallRequest request)
    {
        return _hubProxy.MakeCall(request);
    }

    public virtual Task<MonitorStartResponse> MonitorStart(MonitorStartRequest request)
    {
        return _hubProxy.MonitorStart(request);
    }

    /// <summary>
    /// Result is a plain string from the server rather than a response object.
    /// </summary>
    public virtual Task<string> MonitorStop(MonitorStopRequest request)
    {
        return _hubProxy.MonitorStop(request);
    }

    /// <summary>
    /// Reuses MonitorStartResponse as its result type.
    /// </summary>
    public virtual Task<MonitorStartResponse> MonitorTrunk(MonitorTrunkRequest request)
    {
        return _hubProxy.MonitorTrunk(request);
    }

    public virtual Task<ReconnectCallResponse> ReconnectCall(ReconnectCallRequest request)
    {
        return _hubProxy.ReconnectCall(request);
    }

    public virtual Task<RetrieveCallResponse> RetrieveCall(RetrieveCallRequest request)
    {
        return _hubProxy.RetrieveCall(request);
    }

    public virtual Task<SetCallProfileResponse> SetCallProfile(SetCallProfileRequest request)
    {
        return _hubProxy.SetCallProfile(request);
    }

    public virtual Task<SetDoNotDisturbResponse> SetDoNotDisturb(SetDoNotDisturbRequest request)
    {
        return _hubProxy.SetDoNotDisturb(request);
    }

    public virtual Task<SetForwardingResponse> SetForwarding(SetForwardingRequest request)
    {
        return _hubProxy.SetForwarding(request);
    }

    public virtual Task<SetQueueMemberResponse> SetQueueMember(SetQueueMemberRequest request)
    {
        return _hubProxy.SetQueueMember(request);
    }

    public virtual Task<SingleStepTransferCallResponse> SingleStepTransferCall(SingleStepTransferCallRequest request)
    {
        return _hubProxy.SingleStepTransferCall(request);
    }

    public virtual Task<SnapShotDeviceResponse> SnapShotDevice(SnapShotDeviceRequest request)
    {
        return _hubProxy.SnapShotDevice(request);
    }

    /// <summary>
    /// Request and response types differ in name here; the call still forwards unchanged.
    /// </summary>
    public virtual Task<StartApplicationSessionPosResponse> StartApplicationSession(StartApplicationSessionRequest request)
    {
        return _hubProxy.StartApplicationSession(request);
    }

    public virtual Task<TransferCallResponse> TransferCall(TransferCallRequest request)
    {
        return _hubProxy.TransferCall(request);
    }

    public virtual Task<GetDeviceCallHistoryResponse> GetDeviceCallHistory(GetDeviceCallHistoryRequest request)
    {
        return _hubProxy.GetDeviceCallHistory(request);
    }

    public virtual Task<GetQueueCallHistoryResponse> GetQueueCallHistory(GetQueueCallHistoryRequest request)
    {
        return _hubProxy.GetQueueCallHistory(request);
    }

    /// <summary>
    /// Like every request above, this needs the proxy that ConnectWithRetryAsync creates, and it
    /// fails while the field is null.
    /// </summary>
    public virtual Task<SetQueueCallHandledResponse> SetQueueCallHandled(SetQueueCallHandledRequest request)
    {
        return _hubProxy.SetQueueCallHandled(request);
    }

    #endregion
}
