/*
 * Asks for the call history of the device that DeviceId names.
 */
namespace Ralneren.Public.MessageContracts.Requests
{
    using Tapper;

    [TranspilationSource]
    public sealed record GetDeviceCallHistoryRequest
    {
        public string DeviceId { get; init; }
    }
}
