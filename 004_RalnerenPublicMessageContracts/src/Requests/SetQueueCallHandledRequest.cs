/*
 * Asks to set the handled flag of call CallId at device DeviceId to Handled.
 */
namespace Ralneren.Public.MessageContracts.Requests
{
    using Tapper;

    [TranspilationSource]
    public sealed record SetQueueCallHandledRequest
    {
        public string DeviceId { get; init; }

        public string CallId { get; init; }

        public bool Handled { get; init; }
    }
}
