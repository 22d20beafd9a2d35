/*
 * Maps the TransferCall reply: the transferred call, its resulting connection list and private
 * data that starts as a new instance.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class TransferCallResponse : CstaResponse {
        [XmlElement("transferredCall")]
        public Connection TransferredCall { get; set; }
        /// <summary>
        /// A connections wrapper of connectionListItem entries; an absent wrapper leaves the array
        /// null.
        /// </summary>
        [XmlArray("connections")]
        [XmlArrayItem("connectionListItem")]
        public ConnectionListItem[] Connections { get; set; }
        [XmlElement("privateData")]
        public RequestResponsePrivateData PrivateData { get; set; } = new();
    }
}
