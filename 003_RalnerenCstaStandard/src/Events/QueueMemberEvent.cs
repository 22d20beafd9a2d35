/*
 * Reports a queue's members as a memberList element of memberListItem entries, with private data,
 * in the ECMA-323 edition 6 CSTA namespace.
 */
namespace Ralneren.Csta.Standard.Events
{
	using Ralneren.Csta.Standard.Shared;
	using System.Xml.Serialization;
	using Ralneren.Csta.Standard.Shared.PrivateData;
	using Tapper;
	
	[TranspilationSource()]
	[XmlRoot(Namespace="http://www.ecma.ch/standards/ecma-323/csta/ed6")]	
	public sealed class QueueMemberEvent : CstaEvent
	{
		[XmlArray("memberList")]
		[XmlArrayItem("memberListItem")]
		public QueueMemberListItem[] MemberList { get; set; }
		
		[XmlElement("privateData")]
		public PrivateEventData PrivateData { get; set; }
	}
}
