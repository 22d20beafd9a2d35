/*
 * Builds the SetQueueMember request that sets several activation flags for a device along with the
 * agent's number and position.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests {
    [TranspilationSource]
    [XmlRoot("SetQueueMember")]
    public sealed class SetQueueMemberRequest : CstaRequestWithId {
        [XmlElement("device")]
        public string Device { get; set; }
        [XmlElement("activateAgent")]
        public bool ActivateAgent { get; set; }
        [XmlElement("activateMobile")]
        public bool ActivateMobile { get; set; }
        [XmlElement("activateSip")]
        public bool ActivateSip { get; set; }
        [XmlElement("activateSkype")]
        public bool ActivateSkype { get; set; }
        [XmlElement("agentDN")]
        public string AgentDN { get; set; }
        /// <summary>
        /// Int element: left unset, it serializes as 0, and a non-numeric value makes
        /// deserialization throw.
        /// </summary>
        [XmlElement("agentPosition")]
        public int AgentPosition { get; set; }

        /// <summary>
        /// Appends the device placeholder; MessageParams appends its argument in the same position
        /// after the base ones.
        /// </summary>
        public override string MessageFormat() => base.MessageFormat() + " for {device}";
        public override object[] MessageParams() => base.MessageParams().Concat(MessageParamsInternal(Device)).ToArray();
    }
}
