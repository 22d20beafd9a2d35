/*
 * Queue call outcomes where Missed is zero, so an unset value reads as Missed.
 */
namespace Ralneren.Public.MessageContracts.Models
{
    using Tapper;

    [TranspilationSource]
    public enum QueueCallType
    {
        Missed = 0,
        Answered = 1,
    }
}
