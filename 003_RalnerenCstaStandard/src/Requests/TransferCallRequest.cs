/*
 * Builds the TransferCall request joining a held connection and an active connection, logging the
 * active device and the request id.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests {
    [TranspilationSource]
    [XmlRoot("TransferCall")]
    public sealed class TransferCallRequest : CstaRequestWithId {
        [XmlElement("heldCall")]
        public Connection HeldCall { get; set; }
        [XmlElement("activeCall")]
        public Connection ActiveCall { get; set; }

        public override string MessageFormat() => base.MessageFormat() + " for {deviceId} with RequestId: {requestId}";
        /// <summary>
        /// HeldCall is not read here; ActiveCall and the inherited PrivateData are dereferenced, so
        /// both must be non-null.
        /// </summary>
        public override object[] MessageParams() => base.MessageParams().Concat(MessageParamsInternal(ActiveCall.DeviceId, PrivateData.RequestId)).ToArray();
    }
}
