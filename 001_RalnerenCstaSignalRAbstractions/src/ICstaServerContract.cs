/*
 * Declares the calls a client can make on the telephony hub, covering call control, device
 * settings, queue membership, monitoring and call history queries. Call control includes
 * answering, holding, transferring and pickup, and device settings include forwarding,
 * do-not-disturb and call profile. Each method takes one request object and returns a task that
 * completes with the server's reply, so callers await a result instead of waiting for a pushed
 * event.
 */
using System.Threading.Tasks;
using TypedSignalR.Client;
using Ralneren.Csta.Standard.Requests;
using Ralneren.Public.MessageContracts.Requests;
using Ralneren.Public.MessageContracts.Responses;

namespace Ralneren.Csta.SignalR.Abstractions;
/// <summary>
/// Hub lets TypedSignalR.Client generate a typed proxy over a HubConnection, turning each call into
/// a hub invocation named after the method and handing back the server's value through the awaited
/// task.
/// </summary>
[Hub]
public interface ICstaServerContract
{
    Task<AnswerCallResponse> AnswerCall(AnswerCallRequest request);
    Task<CancelConsultationCallResponse> CancelConsultationCall(CancelConsultationCallRequest request);
    Task<ClearConnectionResponse> ClearConnection(ClearConnectionRequest request);
    Task<ConsultationCallResponse> ConsultationCall(ConsultationCallRequest request);
    Task<DeflectCallResponse> DeflectCall(DeflectCallRequest request);
    Task<DirectedPickupCallResponse> DirectedPickupCall(DirectedPickupCallRequest request);
    Task<GetCallProfileResponse> GetCallProfile(GetCallProfileRequest request);
    Task<GetDoNotDisturbResponse> GetDoNotDisturb(GetDoNotDisturbRequest request);
    Task<GetForwardingResponse> GetForwarding(GetForwardingRequest request);
    Task<GetQueueResponse> GetQueue(GetQueueRequest request);
    Task<GetQueueMemberResponse> GetQueueMember(GetQueueMemberRequest request);
    Task<GenerateDigitsResponse> GenerateDigits(GenerateDigitsRequest request);
    Task<HoldCallResponse> HoldCall(HoldCallRequest request);
    Task<MakeCallResponse> MakeCall(MakeCallRequest request);
    Task<MonitorStartResponse> MonitorStart(MonitorStartRequest request);
    /// <summary>
    /// MonitorStop resolves to a plain string rather than a dedicated response object, so its
    /// result is read as text.
    /// </summary>
    Task<string> MonitorStop(MonitorStopRequest request);
    /// <summary>
    /// MonitorTrunk shares MonitorStartResponse with MonitorStart, so one handling path can serve
    /// both device and trunk monitors.
    /// </summary>
    Task<MonitorStartResponse> MonitorTrunk(MonitorTrunkRequest request);
    Task<ReconnectCallResponse> ReconnectCall(ReconnectCallRequest request);
    Task<RetrieveCallResponse> RetrieveCall(RetrieveCallRequest request);
    Task<SetCallProfileResponse> SetCallProfile(SetCallProfileRequest request);
    Task<SetDoNotDisturbResponse> SetDoNotDisturb(SetDoNotDisturbRequest request);
    Task<SetForwardingResponse> SetForwarding(SetForwardingRequest request);
    Task<SetQueueMemberResponse> SetQueueMember(SetQueueMemberRequest request);
    Task<SingleStepTransferCallResponse> SingleStepTransferCall(SingleStepTransferCallRequest request);
    Task<SnapShotDeviceResponse> SnapShotDevice(SnapShotDeviceRequest request);
    Task<StartApplicationSessionPosResponse> StartApplicationSession(StartApplicationSessionRequest request);
    Task<TransferCallResponse> TransferCall(TransferCallRequest request);
    Task<GetDeviceCallHistoryResponse> GetDeviceCallHistory(GetDeviceCallHistoryRequest request);
    Task<GetQueueCallHistoryResponse> GetQueueCallHistory(GetQueueCallHistoryRequest request);
    Task<SetQueueCallHandledResponse> SetQueueCallHandled(SetQueueCallHandledRequest request);
}
