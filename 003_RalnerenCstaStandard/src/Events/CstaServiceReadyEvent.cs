/*
 * Event with no members of its own, carrying just the inherited monitorCrossRefID and CstaDocument
 * members.
 */
using Tapper;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    public sealed class CstaServiceReadyEvent : CstaEvent {
    }
}
