/*
 * Device call outcomes numbered from 1, so a default zero value matches no named member.
 */
namespace Ralneren.Public.MessageContracts.Models
{
    using Tapper;

    [TranspilationSource]
    public enum DeviceCallType
    {
        Outgoing = 1,
        Answered = 2,
        AnsweredElsewhere = 3,
        Deflected = 4,
        Missed = 5,
    }
}
