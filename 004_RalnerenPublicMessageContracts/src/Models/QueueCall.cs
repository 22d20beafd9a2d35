/*
 * One entry of a queue's call history: call id, caller number, type, time and handled flag.
 */
namespace Ralneren.Public.MessageContracts.Models
{
    using Tapper;
    using System;

    [TranspilationSource]
    public sealed record QueueCall
    {
        public string CallId { get; init; }

        public string CallerNumber { get; init; }

        public QueueCallType Type { get; init; }

        public DateTime Time { get; init; }

        public bool Handled { get; init; }
    }
}
