/*
 * Maps the ECMA-323 connection-cleared event to properties: the dropped connection, the releasing
 * and last redirecting devices, the cause and the call's device history.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Csta.Standard.Shared.PrivateData;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class ConnectionClearedEvent : CstaEvent {
        [XmlElement("droppedConnection")]
        public Connection DroppedConnection { get; set; }
        [XmlElement("lastRedirectionDevice")]
        public Device LastRedirectionDevice { get; set; }
        [XmlElement("releasingDevice")]
        public Device ReleasingDevice { get; set; }
        [XmlElement("localConnectionInfo")]
        public string LocalConnectionInfo { get; set; }
        [XmlElement("cause")]
        public string Cause { get; set; }
        /// <summary>
        /// Read from a deviceHistory wrapper holding deviceHistoryListItem elements; an absent
        /// wrapper leaves the array null.
        /// </summary>
        [XmlArray("deviceHistory")]
        [XmlArrayItem("deviceHistoryListItem")]
        public DeviceHistoryListItem[] DeviceHistory { get; set; }
        [XmlElement("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        [XmlElement("privateData")]
        public PrivateEventData PrivateData { get; set; }
    }

    [TranspilationSource]
    public sealed class DeviceHistoryListItem {
        /// <summary>
        /// Has no XmlElement attribute, so XmlSerializer matches the child element by the property
        /// name OldDeviceId exactly.
        /// </summary>
        public string OldDeviceId { get; set; }
    }
}
