// Part of the CSTA server stand-in: the hub. Each response is computed from its request and the
// store, and the matching event goes to the caller; no switch is commanded.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;
using Ralneren.Csta.SignalR.Abstractions;
using Ralneren.Csta.Standard.Events;
using Ralneren.Csta.Standard.Requests;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Csta.Standard.Shared.PrivateData;
using Ralneren.Public.MessageContracts.Events;
using Ralneren.Public.MessageContracts.Models;
using Ralneren.Public.MessageContracts.Requests;
using Ralneren.Public.MessageContracts.Responses;

namespace CstaHub;

public class CstaServerHub : Hub<ICstaClientContract>, ICstaServerContract
{
    private readonly CstaStore _store;

    public CstaServerHub(CstaStore store)
    {
        _store = store;
    }

    private static RequestResponsePrivateData Echo(CstaRequestWithId request) =>
        new() { RequestId = request.PrivateData?.RequestId };

    private static Device DeviceOf(string id) => new() { DeviceIdentifier = id };

    private string MonitorOf(string device) => _store.Monitors.FirstOrDefault(m => m.Value == device).Key;

    public Task<StartApplicationSessionPosResponse> StartApplicationSession(StartApplicationSessionRequest request) =>
        Task.FromResult(new StartApplicationSessionPosResponse
        {
            SessionId = _store.NewId(),
            ActualProtocolVersion = "http://www.ecma.ch/standards/ecma-323/csta/ed6",
            ActualSessionDuration = request.RequestedSessionDuration
        });

    public async Task<MonitorStartResponse> MonitorStart(MonitorStartRequest request)
    {
        var response = StartMonitor(request.MonitorObject.DeviceObject, request);
        await Clients.Caller.MonitorStarted(new MonitorStartedEvent
        {
            MonitorCrossRefId = response.MonitorCrossRefId,
            MonitoredConnection = new MonitoredConnection { DeviceId = request.MonitorObject.DeviceObject, MonitorCrossRefId = response.MonitorCrossRefId },
            PrivateData = new PrivateDataWithConnectionId { ConnectionId = Context.ConnectionId }
        });
        await Clients.Caller.OutgoingNumbers(new OutgoingNumbersEvent
        {
            MonitorCrossRefId = response.MonitorCrossRefId,
            OutgoingNumbers = new[] { new OutgoingNumber { Number = request.MonitorObject.DeviceObject } }
        });
        return response;
    }

    public Task<MonitorStartResponse> MonitorTrunk(MonitorTrunkRequest request) =>
        Task.FromResult(StartMonitor(request.MonitorObject.DeviceObject, request));

    private MonitorStartResponse StartMonitor(string device, CstaRequestWithId request)
    {
        var crossRefId = _store.NewId();
        _store.Monitors[crossRefId] = device;
        return new MonitorStartResponse
        {
            MonitorCrossRefId = crossRefId,
            PrivateData = new PrivateDataMonitorStartResponse
            {
                MonitoredConnection = new Connection { DeviceId = device },
                RequestId = request.PrivateData?.RequestId
            }
        };
    }

    public Task<string> MonitorStop(MonitorStopRequest request)
    {
        _store.Monitors.TryRemove(request.MonitorCrossRefId, out _);
        return Task.FromResult(request.MonitorCrossRefId);
    }

    public Task<SnapShotDeviceResponse> SnapShotDevice(SnapShotDeviceRequest request)
    {
        var device = request.SnapshotObject;
        var calls = _store.Calls.Values
            .Where(call => !call.Cleared && (call.CallingDevice == device || call.CalledNumber == device))
            .OrderBy(call => call.Time)
            .Select(call => new ConnectionIdentifier
            {
                CallId = call.Id,
                DeviceId = device,
                PrivateData = new ConnectionIdentifierPrivateData
                {
                    CallDirection = call.CallingDevice == device ? "Outgoing" : "Incoming"
                }
            });
        return Task.FromResult(new SnapShotDeviceResponse
        {
            ServiceCrossRefId = _store.NewId(),
            SnapshotData = new SnapshotData { SnapshotDeviceResponseInfo = calls.ToArray() },
            PrivateData = new PrivateDataSnapShotDeviceResponse { RequestId = request.PrivateData?.RequestId }
        });
    }

    public async Task<MakeCallResponse> MakeCall(MakeCallRequest request)
    {
        var call = new CallRecord
        {
            Id = _store.NewId(),
            CallingDevice = request.CallingDevice,
            CalledNumber = request.CalledDirectoryNumber,
            Time = DateTime.UtcNow
        };
        _store.Calls[call.Id] = call;
        await Clients.Caller.Delivered(new DeliveredEvent
        {
            MonitorCrossRefId = MonitorOf(call.CallingDevice),
            Connection = new Connection { CallId = call.Id, DeviceId = call.CalledNumber },
            AlertingDevice = DeviceOf(call.CalledNumber),
            CallingDevice = DeviceOf(call.CallingDevice),
            CalledDevice = DeviceOf(call.CalledNumber)
        });
        return new MakeCallResponse
        {
            CallingDevice = new Connection { CallId = call.Id, DeviceId = call.CallingDevice },
            PrivateData = Echo(request)
        };
    }

    public async Task<AnswerCallResponse> AnswerCall(AnswerCallRequest request)
    {
        var connection = request.CallToBeAnswered;
        var call = _store.Call(connection.CallId);
        if (call != null)
        {
            call.Answered = true;
        }
        await Clients.Caller.Established(new EstablishedEvent
        {
            MonitorCrossRefId = MonitorOf(connection.DeviceId),
            EstablishedConnection = connection,
            AnsweringDevice = DeviceOf(connection.DeviceId),
            CallingDevice = DeviceOf(call?.CallingDevice),
            CalledDevice = DeviceOf(call?.CalledNumber)
        });
        return new AnswerCallResponse { AnsweredConnection = connection, PrivateData = Echo(request) };
    }

    public async Task<ClearConnectionResponse> ClearConnection(ClearConnectionRequest request)
    {
        var connection = request.ConnectionToBeCleared;
        var call = _store.Call(connection.CallId);
        if (call != null)
        {
            call.Cleared = true;
        }
        await Clients.Caller.ConnectionCleared(new ConnectionClearedEvent
        {
            MonitorCrossRefId = MonitorOf(connection.DeviceId),
            DroppedConnection = connection,
            ReleasingDevice = DeviceOf(connection.DeviceId)
        });
        return new ClearConnectionResponse { PrivateData = Echo(request) };
    }

    public async Task<HoldCallResponse> HoldCall(HoldCallRequest request)
    {
        await Clients.Caller.Held(new HeldEvent
        {
            MonitorCrossRefId = MonitorOf(request.CallToBeHeld.DeviceId),
            HeldConnection = request.CallToBeHeld,
            HoldingDevice = DeviceOf(request.CallToBeHeld.DeviceId)
        });
        return new HoldCallResponse { PrivateData = Echo(request) };
    }

    public async Task<RetrieveCallResponse> RetrieveCall(RetrieveCallRequest request)
    {
        await Clients.Caller.Retrieved(new RetrievedEvent
        {
            MonitorCrossRefId = MonitorOf(request.CallToBeRetrieved.DeviceId),
            RetrievedConnection = request.CallToBeRetrieved,
            RetrievingDevice = DeviceOf(request.CallToBeRetrieved.DeviceId)
        });
        return new RetrieveCallResponse { PrivateData = Echo(request) };
    }

    public Task<ConsultationCallResponse> ConsultationCall(ConsultationCallRequest request) =>
        Task.FromResult(new ConsultationCallResponse { PrivateData = Echo(request) });

    public Task<CancelConsultationCallResponse> CancelConsultationCall(CancelConsultationCallRequest request) =>
        Task.FromResult(new CancelConsultationCallResponse { PrivateData = Echo(request) });

    public Task<ReconnectCallResponse> ReconnectCall(ReconnectCallRequest request) =>
        Task.FromResult(new ReconnectCallResponse { ReconnectedConnection = request.HeldCall, PrivateData = Echo(request) });

    public async Task<TransferCallResponse> TransferCall(TransferCallRequest request)
    {
        var transferred = new Connection { CallId = _store.NewId(), DeviceId = request.ActiveCall.DeviceId };
        await Transfered(request.HeldCall, request.ActiveCall.DeviceId);
        return new TransferCallResponse
        {
            TransferredCall = transferred,
            PrivateData = Echo(request)
        };
    }

    public async Task<SingleStepTransferCallResponse> SingleStepTransferCall(SingleStepTransferCallRequest request)
    {
        var transferred = new Connection { CallId = _store.NewId(), DeviceId = request.TransferredTo };
        await Transfered(request.ActiveCall, request.TransferredTo);
        return new SingleStepTransferCallResponse { TransferredCall = transferred, PrivateData = Echo(request) };
    }

    private Task Transfered(Connection oldCall, string transferredTo) =>
        Clients.Caller.Transfered(new TransferedEvent
        {
            MonitorCrossRefId = MonitorOf(oldCall.DeviceId),
            PrimaryOldCall = oldCall,
            TransferringDevice = DeviceOf(oldCall.DeviceId),
            TransferredToDevice = DeviceOf(transferredTo)
        });

    public async Task<DeflectCallResponse> DeflectCall(DeflectCallRequest request)
    {
        await Clients.Caller.Diverted(new DivertedEvent
        {
            MonitorCrossRefId = MonitorOf(request.CallToBeDiverted.DeviceId),
            Connection = request.CallToBeDiverted,
            DivertingDevice = DeviceOf(request.CallToBeDiverted.DeviceId),
            NewDestination = DeviceOf(request.NewDestination)
        });
        return new DeflectCallResponse { PrivateData = Echo(request) };
    }

    public Task<DirectedPickupCallResponse> DirectedPickupCall(DirectedPickupCallRequest request)
    {
        var call = _store.Call(request.CallToBePickedUp.CallId);
        if (call != null)
        {
            call.Answered = true;
        }
        return Task.FromResult(new DirectedPickupCallResponse { PrivateData = Echo(request) });
    }

    public Task<GenerateDigitsResponse> GenerateDigits(GenerateDigitsRequest request) =>
        Task.FromResult(new GenerateDigitsResponse { PrivateData = Echo(request) });

    public async Task<SetDoNotDisturbResponse> SetDoNotDisturb(SetDoNotDisturbRequest request)
    {
        var state = _store.Device(request.Device);
        state.DoNotDisturbOn = request.DoNotDisturbOn;
        state.DoNotDisturbExpiration = request.DoNotDisturbExpiration;
        await Clients.Caller.DoNotDisturb(new DoNotDisturbEvent
        {
            MonitorCrossRefId = MonitorOf(request.Device),
            Device = DeviceOf(request.Device),
            DoNotDisturbOn = state.DoNotDisturbOn,
            DoNotDisturbExpiration = state.DoNotDisturbExpiration
        });
        return new SetDoNotDisturbResponse { PrivateData = Echo(request) };
    }

    public Task<GetDoNotDisturbResponse> GetDoNotDisturb(GetDoNotDisturbRequest request)
    {
        var state = _store.Device(request.Device);
        return Task.FromResult(new GetDoNotDisturbResponse
        {
            DoNotDisturbOn = state.DoNotDisturbOn,
            DoNotDisturbExpiration = state.DoNotDisturbExpiration,
            PrivateData = Echo(request)
        });
    }

    public async Task<SetForwardingResponse> SetForwarding(SetForwardingRequest request)
    {
        _store.Device(request.Device).Forwarding[request.ForwardingType ?? ""] = new ForwardListItem
        {
            ForwardingType = request.ForwardingType,
            ForwardStatus = request.ActivateForward ? "true" : "false",
            ForwardDN = request.ForwardDN,
            RingDuration = request.RingDuration
        };
        await Clients.Caller.Forwarding(new ForwardingEvent
        {
            MonitorCrossRefId = MonitorOf(request.Device),
            Device = DeviceOf(request.Device),
            ForwardStatus = request.ActivateForward,
            ForwardingType = request.ForwardingType,
            ForwardTo = request.ForwardDN,
            RingDuration = request.RingDuration
        });
        return new SetForwardingResponse { PrivateData = Echo(request) };
    }

    public Task<GetForwardingResponse> GetForwarding(GetForwardingRequest request) =>
        Task.FromResult(new GetForwardingResponse
        {
            ForwardingList = _store.Device(request.Device).Forwarding.Values.ToArray(),
            PrivateData = Echo(request)
        });

    public async Task<SetCallProfileResponse> SetCallProfile(SetCallProfileRequest request)
    {
        _store.Device(request.Device).CallProfile = request.CallProfile;
        await Clients.Caller.CallProfile(new CallProfileEvent
        {
            MonitorCrossRefId = MonitorOf(request.Device),
            Device = DeviceOf(request.Device),
            CallProfile = request.CallProfile
        });
        return new SetCallProfileResponse { PrivateData = Echo(request) };
    }

    public Task<GetCallProfileResponse> GetCallProfile(GetCallProfileRequest request) =>
        Task.FromResult(new GetCallProfileResponse
        {
            CallProfile = _store.Device(request.Device).CallProfile,
            PrivateData = Echo(request)
        });

    /// <summary>
    /// The request's device is the queue; agentDN names the member whose state is set.
    /// </summary>
    public async Task<SetQueueMemberResponse> SetQueueMember(SetQueueMemberRequest request)
    {
        var members = _store.Device(request.Device).QueueMembers;
        members[request.AgentDN ?? ""] = new QueueMemberListItem
        {
            Active = request.ActivateAgent,
            ActiveSip = request.ActivateSip,
            ActiveMobile = request.ActivateMobile,
            ActiveSkype = request.ActivateSkype,
            AgentDN = request.AgentDN
        };
        var monitor = MonitorOf(request.AgentDN);
        await Clients.Caller.QueueMember(new QueueMemberEvent { MonitorCrossRefId = monitor, MemberList = members.Values.ToArray() });
        if (request.ActivateAgent)
        {
            await Clients.Caller.QueueAdded(new QueueAddedEvent { MonitorCrossRefId = monitor, LocalNumber = request.Device, Name = "Queue " + request.Device });
        }
        else
        {
            await Clients.Caller.QueueRemoved(new QueueRemovedEvent { MonitorCrossRefId = monitor, LocalNumber = request.Device });
        }
        return new SetQueueMemberResponse { PrivateData = Echo(request) };
    }

    public Task<GetQueueMemberResponse> GetQueueMember(GetQueueMemberRequest request) =>
        Task.FromResult(new GetQueueMemberResponse
        {
            MemberList = _store.Device(request.Device).QueueMembers.Values.ToArray(),
            PrivateData = Echo(request)
        });

    public async Task<GetQueueResponse> GetQueue(GetQueueRequest request)
    {
        var calls = _store.Calls.Values.Where(call => call.CalledNumber == request.Device).ToList();
        var answered = calls.Count(call => call.Answered);
        await Clients.Caller.QueueStatistics(new QueueStatisticsEvent
        {
            MonitorCrossRefId = MonitorOf(request.Device),
            LocalNumber = request.Device,
            CurrentCalls = calls.Count(call => !call.Cleared),
            ServicingCalls = calls.Count(call => call.Answered && !call.Cleared),
            WaitingCalls = calls.Count(call => !call.Answered && !call.Cleared),
            TotalNoOfCalls = calls.Count,
            TotalAnsweredCalls = answered,
            TotalMissedCalls = calls.Count - answered,
            Agents = _store.Device(request.Device).QueueMembers.Values
                .Select(member => new AgentListItem { Device = DeviceOf(member.AgentDN) }).ToArray()
        });
        return new GetQueueResponse
        {
            QueueDevice = new QueueDevice { DeviceIdentifier = request.Device },
            PrivateData = new QueueResponsePrivateData { RequestId = request.PrivateData?.RequestId }
        };
    }

    public Task<GetDeviceCallHistoryResponse> GetDeviceCallHistory(GetDeviceCallHistoryRequest request)
    {
        var calls = _store.Calls.Values
            .Where(call => call.CallingDevice == request.DeviceId || call.CalledNumber == request.DeviceId)
            .OrderBy(call => call.Time)
            .Select(call => new DeviceCall
            {
                CallId = call.Id,
                Number = call.CallingDevice == request.DeviceId ? call.CalledNumber : call.CallingDevice,
                Type = call.CallingDevice == request.DeviceId ? DeviceCallType.Outgoing
                    : call.Answered ? DeviceCallType.Answered : DeviceCallType.Missed,
                Time = call.Time
            });
        return Task.FromResult(new GetDeviceCallHistoryResponse { DeviceId = request.DeviceId, Calls = calls.ToArray() });
    }

    public Task<GetQueueCallHistoryResponse> GetQueueCallHistory(GetQueueCallHistoryRequest request)
    {
        var calls = _store.Calls.Values
            .Where(call => call.CalledNumber == request.DeviceId)
            .OrderBy(call => call.Time)
            .Select(ToQueueCall);
        return Task.FromResult(new GetQueueCallHistoryResponse { DeviceId = request.DeviceId, Calls = calls.ToArray() });
    }

    public async Task<SetQueueCallHandledResponse> SetQueueCallHandled(SetQueueCallHandledRequest request)
    {
        var call = _store.Call(request.CallId);
        if (call == null || call.CalledNumber != request.DeviceId)
        {
            throw new HubException($"No call {request.CallId} to queue {request.DeviceId}.");
        }
        call.Handled = request.Handled;
        var queueCall = ToQueueCall(call);
        await Clients.Caller.QueueCallHistory(new QueueCallHistoryEvent
        {
            MonitorCrossRefId = MonitorOf(request.DeviceId),
            DeviceId = request.DeviceId,
            Call = queueCall
        });
        return new SetQueueCallHandledResponse { Call = queueCall };
    }

    private static QueueCall ToQueueCall(CallRecord call) => new()
    {
        CallId = call.Id,
        CallerNumber = call.CallingDevice,
        Type = call.Answered ? QueueCallType.Answered : QueueCallType.Missed,
        Time = call.Time,
        Handled = call.Handled
    };
}
