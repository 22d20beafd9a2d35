/*
 * Maps the ECMA-323 delivered event together with its richer private-data block. DeliveredEvent
 * names the connection and the alerting, calling, called, redirecting and network devices. Its
 * privateData is typed as PrivateDataDeliveredEvent, which extends PrivateCallEventData with
 * direction, status, caller and user-input fields. These private fields are plain strings, so no
 * value is parsed or checked while reading.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Csta.Standard.Shared.PrivateData;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class DeliveredEvent : CstaEvent {
        [XmlElement("connection")]
        public Connection Connection { get; set; }
        [XmlElement("originatingNIDConnection")]
        public Connection OriginatingNIDConnection { get; set; }
        [XmlElement("alertingDevice")]
        public Device AlertingDevice { get; set; }
        [XmlElement("callingDevice")]
        public Device CallingDevice { get; set; }
        [XmlElement("calledDevice")]
        public Device CalledDevice { get; set; }
        [XmlElement("lastRedirectionDevice")]
        public Device LastRedirectionDevice { get; set; }
        [XmlElement("associatedCalledDevice")]
        public Device AssociatedCalledDevice { get; set; }
        [XmlElement("localConnectionInfo")]
        public string LocalConnectionInfo { get; set; }
        [XmlElement("cause")]
        public string Cause { get; set; }
        [XmlElement("networkCallingDevice")]
        public Device NetworkCallingDevice { get; set; }
        [XmlElement("networkCalledDevice")]
        public Device NetworkCalledDevice { get; set; }
        [XmlElement("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        [XmlElement("privateData")]
        public PrivateDataDeliveredEvent PrivateData { get; set; }
    }

    [TranspilationSource]
    public sealed class PrivateDataDeliveredEvent : PrivateCallEventData {
        [XmlElement("callDirection")]
        public string CallDirection { get; set; }
        [XmlElement("localStatus")]
        public string LocalStatus { get; set; }
        [XmlElement("remoteUser")]
        public string RemoteUser { get; set; }
        [XmlElement("callerName")]
        public string CallerName { get; set; }
        /// <summary>
        /// Kept as raw text; unlike DoNotDisturbExpiration, no DateTime parsing happens, so any
        /// format the server sends is accepted.
        /// </summary>
        [XmlElement("timestamp")]
        public string Timestamp { get; set; }
        /// <summary>
        /// Present here but not in PrivateDataEstablishedEvent, so the established event's private
        /// data does not repeat this id.
        /// </summary>
        [XmlElement("uniqueId")]
        public string UniqueId { get; set; }
        /// <summary>
        /// A userInputs wrapper of userInput key/value items; a missing wrapper yields null, an
        /// empty one an empty array.
        /// </summary>
        [XmlArray("userInputs")]
        [XmlArrayItem("userInput")]
        public CstaStringKeyValuePair[] UserInputs { get; set; }
    }
}
