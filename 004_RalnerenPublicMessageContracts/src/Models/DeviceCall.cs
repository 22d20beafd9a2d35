/*
 * One entry of a device's call history: call id, number, call type and time.
 */
namespace Ralneren.Public.MessageContracts.Models
{
    using Tapper;
    using System;

    [TranspilationSource]
    public sealed record DeviceCall
    {
        public string CallId { get; init; }

        public string Number { get; init; }

        public DeviceCallType Type { get; init; }

        public DateTime Time { get; init; }
    }
}
