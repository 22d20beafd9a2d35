/*
 * Maps the ECMA-323 monitor-started event: the monitored device and its cross-reference id,
 * related devices and a number type. PrivateDataWithConnectionId comes through its base.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class MonitorStartedEvent : CstaEventWithConnectionId {
        [XmlElement("monitoredConnection")]
        public MonitoredConnection MonitoredConnection { get; set; }
        [XmlArray("deviceRelationList")]
        [XmlArrayItem("deviceRelationListItem")]
        public DeviceRelationListItem[] DeviceRelationList { get; set; }
        [XmlElement("numberType")]
        public string NumberType { get; set; }
    }

    [TranspilationSource]
    public sealed class MonitoredConnection {
        [XmlElement("deviceID")]
        public string DeviceId { get; set; }
        /// <summary>
        /// Nested copy of monitorCrossRefID inside monitoredConnection, separate from the one
        /// CstaEvent reads at the event's top level.
        /// </summary>
        [XmlElement("monitorCrossRefID")]
        public string MonitorCrossRefId { get; set; }
    }
}
