/*
 * Answers a set-handled request with the queue call as it now stands.
 */
namespace Ralneren.Public.MessageContracts.Responses
{
    using Tapper;
    using Ralneren.Public.MessageContracts.Models;

    [TranspilationSource]
    public sealed record SetQueueCallHandledResponse
    {
        public QueueCall Call { get; init; }
    }
}
