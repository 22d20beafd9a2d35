/*
 * Answers a queue call history request with the device id and its calls as QueueCall entries.
 */
namespace Ralneren.Public.MessageContracts.Responses
{
    using Tapper;
    using Ralneren.Public.MessageContracts.Models;

    [TranspilationSource]
    public sealed record GetQueueCallHistoryResponse
    {
        public string DeviceId { get; init; }

        public QueueCall[] Calls { get; init; }
    }
}
