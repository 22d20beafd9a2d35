/*
 * Maps the snapshot reply: per-connection entries under snapshotData and, in private data, queue
 * statistics and a member list. Each connection entry is a Connection extended with its own
 * privateData carrying direction, status, remote user, caller name and timestamp. The queue fields
 * carry no XmlElement names, so XmlSerializer matches them by property name. Every statistic is a
 * string, so nothing numeric is parsed.
 */
using System.Xml;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class SnapShotDeviceResponse : CstaResponse {
        [XmlElement("serviceCrossRefID")]
        public string ServiceCrossRefId { get; set; }
        [XmlElement("snapshotData")]
        public SnapshotData SnapshotData { get; set; }
        /// <summary>
        /// Not pre-initialized like the other responses' PrivateData, so it is null when the reply
        /// has no privateData element.
        /// </summary>
        [XmlElement("privateData")]
        public PrivateDataSnapShotDeviceResponse PrivateData { get; set; }
    }
    
    [TranspilationSource]
    public sealed class SnapshotData {
        [XmlArray("snapshotDeviceResponseInfo")]
        [XmlArrayItem("connectionIdentifier")]
        public ConnectionIdentifier[] SnapshotDeviceResponseInfo { get; set; }
    }
    
    [TranspilationSource]
    public sealed class ConnectionIdentifier : Connection {
        [XmlElement("privateData")]
        public ConnectionIdentifierPrivateData PrivateData { get; set; }
    }
    
    [TranspilationSource]
    public sealed class ConnectionIdentifierPrivateData {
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
    }

    [TranspilationSource]
    public sealed class PrivateDataSnapShotDeviceResponse {
        [XmlElement("requestID")]
        public string RequestId { get; set; }
        /// <summary>
        /// From here on no XmlElement is given, so elements such as QueueName must match the
        /// PascalCase property names exactly.
        /// </summary>
        public string QueueName { get; set; }
        public string MaximumQueued { get; set; }
        public string Strategy { get; set; }
        public string Calls { get; set; }
        public string HoldTime { get; set; }
        public string TalkTime { get; set; }
        public string Completed { get; set; }
        public string Abandoned { get; set; }
        public string ServiceLevel { get; set; }
        public string ServiceLevelPerformance { get; set; }
        public string Weight { get; set; }
        /// <summary>
        /// Without XmlArray attributes, read from a QueueMembers wrapper whose items are elements
        /// named QueueMember after the type.
        /// </summary>
        public QueueMember[] QueueMembers { get; set; }
    }
    
    [TranspilationSource]
    public sealed class QueueMember {
        public string QueueIdentifier { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }
        public string MembershipType { get; set; }
        public string Penalty { get; set; }
        public string CallsTaken { get; set; }
        public string LastCall { get; set; }
        public string Status { get; set; }
        public string Paused { get; set; }
    }
}
