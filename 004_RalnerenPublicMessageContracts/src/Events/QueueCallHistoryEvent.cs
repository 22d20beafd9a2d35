/*
 * Immutable record that pairs a monitor cross-reference and a device id with one queue call,
 * marked for Tapper transpilation.
 */
namespace Ralneren.Public.MessageContracts.Events
{
    using Tapper;
    using Ralneren.Public.MessageContracts.Models;

    [TranspilationSource]
    public sealed record QueueCallHistoryEvent
    {
        public string MonitorCrossRefId { get; init; }

        public string DeviceId { get; init; }

        public QueueCall Call { get; init; }
    }
}
