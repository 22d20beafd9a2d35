/*
 * Describes one queue member by agent DN and four activity flags; the flags are init-only, so they
 * are fixed after object initialization, while AgentDN stays settable.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

[TranspilationSource]
public sealed class QueueMemberListItem
{
  [XmlElement("active")] public bool Active { get; init; }
  [XmlElement("activeSip")] public bool ActiveSip { get; init; }
  [XmlElement("activeMobile")] public bool ActiveMobile { get; init; }
  [XmlElement("activeSkype")] public bool ActiveSkype { get; init; }
  [XmlElement("agentDN")] public string? AgentDN { get; set; }
}
