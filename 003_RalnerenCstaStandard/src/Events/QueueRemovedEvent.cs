/*
 * Announces removal of a queue identified only by its local number, with private data, in the
 * ECMA-323 edition 6 CSTA namespace.
 */
namespace Ralneren.Csta.Standard.Events
{
	using Ralneren.Csta.Standard.Shared;
	using System.Xml.Serialization;
	using Ralneren.Csta.Standard.Shared.PrivateData;
	using Tapper;
	
	[TranspilationSource()]
	[XmlRoot(Namespace="http://www.ecma.ch/standards/ecma-323/csta/ed6")]	
	public sealed class QueueRemovedEvent : CstaEvent
	{
		[XmlElement("localNumber")]
		public string LocalNumber { get; set; }
		
		[XmlElement("privateData")]
		public PrivateEventData PrivateData { get; set; }
	}
}
