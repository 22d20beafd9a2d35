/*
 * Builds the SetForwarding request that turns forwarding for a device on or off, and extends the
 * base log message with that device.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests {
    [TranspilationSource]
    [XmlRoot("SetForwarding")]
    public sealed class SetForwardingRequest : CstaRequestWithId {
        [XmlElement("device")]
        public string Device { get; set; }
        [XmlElement("forwardingType")]
        public string ForwardingType { get; set; }
        [XmlElement("activateForward")]
        public bool ActivateForward { get; set; }
        [XmlElement("forwardDN")]
        public string ForwardDN { get; set; }
        [XmlElement("ringDuration")]
        public string RingDuration { get; set; }

        /// <summary>
        /// The appended placeholder sits after the base template's, so its argument is concatenated
        /// after base.MessageParams(); the two must stay in step.
        /// </summary>
        public override string MessageFormat() => base.MessageFormat() + " for {device}";
        public override object[] MessageParams() => base.MessageParams().Concat(MessageParamsInternal(Device)).ToArray();
    }
}
