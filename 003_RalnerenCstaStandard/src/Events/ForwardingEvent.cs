/*
 * Maps the ECMA-323 forwarding event: a device's forwarding state, type, target and ring duration.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Csta.Standard.Shared.PrivateData;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class ForwardingEvent : CstaEvent {
        [XmlElement("device")]
        public Device Device { get; set; }
        /// <summary>
        /// Read as xsd:boolean, so "true", "false", "1" or "0"; a missing element leaves false.
        /// </summary>
        [XmlElement("forwardStatus")]
        public bool ForwardStatus { get; set; }
        [XmlElement("forwardingType")]
        public string ForwardingType { get; set; }
        /// <summary>
        /// Named forwardTo here, whereas SetForwardingRequest sends the target as forwardDN.
        /// </summary>
        [XmlElement("forwardTo")]
        public string ForwardTo { get; set; }
        [XmlElement("ringDuration")]
        public string RingDuration { get; set; }
        [XmlElement("privateData")]
        public PrivateEventData PrivateData { get; set; }
    }
}
