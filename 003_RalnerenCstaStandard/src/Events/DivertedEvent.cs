/*
 * Maps the ECMA-323 diverted event: the connection being moved, the diverting device, the new
 * destination and the original calling and called parties. It uses generic PrivateEventData rather
 * than a call-specific private block.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Csta.Standard.Shared.PrivateData;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class DivertedEvent : CstaEvent {
        [XmlElement("connection")]
        public Connection Connection { get; set; }
        [XmlElement("divertingDevice")]
        public Device DivertingDevice { get; set; }
        [XmlElement("newDestination")]
        public Device NewDestination { get; set; }
        [XmlElement("callingDevice")]
        public Device CallingDevice { get; set; }
        [XmlElement("calledDevice")]
        public Device CalledDevice { get; set; }
        [XmlElement("lastRedirectionDevice")]
        public Device LastRedirectionDevice { get; set; }
        [XmlElement("localConnectionInfo")]
        public string LocalConnectionInfo { get; set; }
        /// <summary>
        /// Cause and localConnectionInfo stay as raw strings; no enumeration check is applied, so
        /// unknown values pass through.
        /// </summary>
        [XmlElement("cause")]
        public string Cause { get; set; }
        [XmlElement("networkCallingDevice")]
        public Device NetworkCallingDevice { get; set; }
        [XmlElement("networkCalledDevice")]
        public Device NetworkCalledDevice { get; set; }
        [XmlElement("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        /// <summary>
        /// Unlike DeliveredEvent and EstablishedEvent, no call-specific private type is used, so
        /// direction or caller-name fields are not read here.
        /// </summary>
        [XmlElement("privateData")]
        public PrivateEventData PrivateData { get; set; }
    }
}
