/*
 * Maps the ECMA-323 held event: the held connection, the holding device, local connection info,
 * call linkage data and a call-specific private block.
 */
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Csta.Standard.Shared.PrivateData;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class HeldEvent : CstaEvent {
        [XmlElement("heldConnection")]
        public Connection HeldConnection { get; set; }
        [XmlElement("holdingDevice")]
        public Device HoldingDevice { get; set; }
        [XmlElement("localConnectionInfo")]
        public string LocalConnectionInfo { get; set; }
        [XmlElement("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        [XmlElement("privateData")]
        public PrivateDataHeldEvent PrivateData { get; set; }
    }

    /// <summary>
    /// Adds no members, so held events expose just what PrivateCallEventData defines and none of
    /// the delivered or established extras.
    /// </summary>
    [TranspilationSource]
    public sealed class PrivateDataHeldEvent : PrivateCallEventData {
    }
}
