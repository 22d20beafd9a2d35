/*
 * Asks for the queue call history of the device that DeviceId names.
 */
namespace Ralneren.Public.MessageContracts.Requests
{
    using Tapper;

    [TranspilationSource]
    public sealed record GetQueueCallHistoryRequest
    {
        public string DeviceId { get; init; }
    }
}
