/*
 * Describes a presence event for a device in the ECMA-323 edition 6 CSTA namespace, carrying a
 * call profile name, a numeric profile id and private data.
 */
namespace Ralneren.Csta.Standard.Events
{
	using Ralneren.Csta.Standard.Shared;
	using System.Xml.Serialization;
	using Ralneren.Csta.Standard.Shared.PrivateData;
	using Tapper;
	
	[TranspilationSource()]
	[XmlRoot(Namespace="http://www.ecma.ch/standards/ecma-323/csta/ed6")]	
	public sealed class PresenceEvent : CstaEvent
	{
		[XmlElement("device")]
		public Device Device { get; set; }
		
		[XmlElement("callProfileName")]
		public string CallProfileName { get; set; }
		
		/// <summary>
		/// As an int, a missing callProfileId element reads as 0, the same as an explicit zero.
		/// </summary>
		[XmlElement("callProfileId")]
		public int CallProfileId { get; set; }
		
		[XmlElement("privateData")]
		public PrivateEventData PrivateData { get; set; }
	}
}
