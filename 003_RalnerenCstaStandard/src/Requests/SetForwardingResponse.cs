/*
 * Maps the SetForwarding response; PrivateData starts as a new instance, so it stays non-null when
 * the reply omits privateData.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class SetForwardingResponse : CstaResponse {
        [XmlElement("privateData")]
        public RequestResponsePrivateData PrivateData { get; set; } = new();
    }
}
