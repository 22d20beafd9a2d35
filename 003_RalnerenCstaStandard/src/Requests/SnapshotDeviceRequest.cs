/*
 * Builds the SnapShotDevice request for one snapshot object and adds that object to the base log
 * message.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests {
    [TranspilationSource]
    [XmlRoot("SnapShotDevice")]
    public sealed class SnapShotDeviceRequest : CstaRequestWithId {
        [XmlElement("snapshotObject")]
        public string SnapshotObject { get; set; }

        /// <summary>
        /// The placeholder and its argument are both appended after the base ones.
        /// </summary>
        public override string MessageFormat() => base.MessageFormat() + " for {snapshotObject}";
        public override object[] MessageParams() => base.MessageParams().Concat(MessageParamsInternal(SnapshotObject)).ToArray();
    }
}
