/*
 * Answers a device call history request with the device id and its calls as DeviceCall entries.
 */
namespace Ralneren.Public.MessageContracts.Responses
{
    using Tapper;
    using Ralneren.Public.MessageContracts.Models;

    [TranspilationSource]
    public sealed record GetDeviceCallHistoryResponse
    {
        public string DeviceId { get; init; }

        public DeviceCall[] Calls { get; init; }
    }
}
