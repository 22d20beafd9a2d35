/*
 * Maps a call-profile event to XML: the device it concerns, its call profile and generic private
 * data, on top of the inherited monitorCrossRefID.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Csta.Standard.Shared.PrivateData;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    public sealed class CallProfileEvent : CstaEvent {
        [XmlElement("device")]
        public Device Device { get; set; }
        [XmlElement("callProfile")]
        public CallProfile CallProfile { get; set; }
        [XmlElement("privateData")]
        public PrivateEventData PrivateData { get; set; }
    }
}
