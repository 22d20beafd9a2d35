/*
 * Builds the SingleStepTransferCall request that moves an active connection to the transferredTo
 * target in one step.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests {
    [TranspilationSource]
    [XmlRoot("SingleStepTransferCall")]
    public sealed class SingleStepTransferCallRequest : CstaRequestWithId {
        [XmlElement("activeCall")]
        public Connection ActiveCall { get; set; }
        [XmlElement("transferredTo")]
        public string TransferredTo { get; set; }

        public override string MessageFormat() => base.MessageFormat() + " for {deviceId} with RequestId: {requestId}";
        /// <summary>
        /// Dereferences ActiveCall and the inherited PrivateData, so both must be set before
        /// logging; a null ActiveCall throws NullReferenceException.
        /// </summary>
        public override object[] MessageParams() => base.MessageParams().Concat(MessageParamsInternal(ActiveCall.DeviceId, PrivateData.RequestId)).ToArray();
    }
}
