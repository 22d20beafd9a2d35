/*
 * Maps the ECMA-323 established event with the answering device, the calling and called parties,
 * and the network and associated devices. It also carries a PrivateDataEstablishedEvent block.
 * That block shares its direction, status, remote user, caller name, timestamp and user-input
 * fields with the delivered event's block, but has no uniqueId. Every field is a string or a
 * reference type, so absent elements stay null.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Csta.Standard.Shared.PrivateData;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class EstablishedEvent : CstaEvent {
        [XmlElement("establishedConnection")]
        public Connection EstablishedConnection { get; set; }
        [XmlElement("answeringDevice")]
        public Device AnsweringDevice { get; set; }
        [XmlElement("callingDevice")]
        public Device CallingDevice { get; set; }
        [XmlElement("calledDevice")]
        public Device CalledDevice { get; set; }
        [XmlElement("lastRedirectionDevice")]
        public Device LastRedirectionDevice { get; set; }
        [XmlElement("localConnectionInfo")]
        public string LocalConnectionInfo { get; set; }
        [XmlElement("cause")]
        public string Cause { get; set; }
        [XmlElement("networkCallingDevice")]
        public Device NetworkCallingDevice { get; set; }
        [XmlElement("networkCalledDevice")]
        public Device NetworkCalledDevice { get; set; }
        /// <summary>
        /// Both associated calling and called devices appear here; DeliveredEvent carries
        /// associatedCalledDevice alone.
        /// </summary>
        [XmlElement("associatedCallingDevice")]
        public Device AssociatedCallingDevice { get; set; }
        [XmlElement("associatedCalledDevice")]
        public Device AssociatedCalledDevice { get; set; }
        [XmlElement("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        [XmlElement("privateData")]
        public PrivateDataEstablishedEvent PrivateData { get; set; }
    }

    [TranspilationSource]
    public sealed class PrivateDataEstablishedEvent : PrivateCallEventData {
        /// <summary>
        /// Kept as raw strings with no enum mapping, so unknown values deserialize without error.
        /// </summary>
        [XmlElement("callDirection")]
        public string CallDirection { get; set; }
        [XmlElement("localStatus")]
        public string LocalStatus { get; set; }
        [XmlElement("remoteUser")]
        public string RemoteUser { get; set; }
        [XmlElement("callerName")]
        public string CallerName { get; set; }
        [XmlElement("timestamp")]
        public string Timestamp { get; set; }
        /// <summary>
        /// A userInputs wrapper with userInput items; absent gives null, present but empty gives an
        /// empty array.
        /// </summary>
        [XmlArray("userInputs")]
        [XmlArrayItem("userInput")]
        public CstaStringKeyValuePair[] UserInputs { get; set; }
    }
}
