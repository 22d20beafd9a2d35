/*
 * Maps the positive reply to a session start: the session id, the negotiated protocol version and
 * the granted duration.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class StartApplicationSessionPosResponse : CstaResponse {
        [XmlElement("sessionID")]
        public string SessionId { get; set; }
        [XmlElement("actualProtocolVersion")]
        public string ActualProtocolVersion { get; set; }
        /// <summary>
        /// Int element; an absent value reads as 0.
        /// </summary>
        [XmlElement("actualSessionDuration")]
        public int ActualSessionDuration { get; set; }
    }
}
