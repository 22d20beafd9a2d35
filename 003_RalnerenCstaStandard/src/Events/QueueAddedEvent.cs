/*
 * Announces an added queue through its local number and display name, plus private data,
 * serialized in the ECMA-323 edition 6 CSTA namespace.
 */
namespace Ralneren.Csta.Standard.Events
{
	using System.Xml;
	using Ralneren.Csta.Standard.Shared;
	using System.Xml.Serialization;
	using Ralneren.Csta.Standard.Shared.PrivateData;
	using Tapper;
	
	[TranspilationSource()]
	[XmlRoot(Namespace="http://www.ecma.ch/standards/ecma-323/csta/ed6")]	
	public sealed class QueueAddedEvent : CstaEvent
	{
		[XmlElement("localNumber")]
		public string LocalNumber { get; set; }
		
		[XmlElement("name")]
		public string Name { get; set; }
		
		[XmlElement("privateData")]
		public PrivateEventData PrivateData { get; set; }
	}
}
