/*
 * Reports a transfer: the primary old call, the transferring and transferred-to devices, the
 * resulting connections, a cause string, call linkage data and private data, all in the ECMA-323
 * edition 6 CSTA namespace.
 */
namespace Ralneren.Csta.Standard.Events
{
	using Ralneren.Csta.Standard.Shared;
	using System.Xml.Serialization;
	using Ralneren.Csta.Standard.Shared.PrivateData;
	using Tapper;
	
	[TranspilationSource()]
	[XmlRoot(Namespace="http://www.ecma.ch/standards/ecma-323/csta/ed6")]	
	public sealed class TransferedEvent : CstaEvent
	{
		[XmlElement("primaryOldCall")]
		public Connection PrimaryOldCall { get; set; }
		
		[XmlElement("transferringDevice")]
		public Device TransferringDevice { get; set; }
		
		[XmlElement("transferredToDevice")]
		public Device TransferredToDevice { get; set; }
		
		/// <summary>
		/// Read as a transferredConnections element whose children must be named
		/// connectionListItem; other child names are not mapped into this array.
		/// </summary>
		[XmlArray("transferredConnections")]
		[XmlArrayItem("connectionListItem")]
		public ConnectionListItem[] TransferredConnections { get; set; }
		
		[XmlElement("cause")]
		public string Cause { get; set; }
		
		[XmlElement("callLinkageData")]
		public CallLinkageData CallLinkageData { get; set; }
		
		[XmlElement("privateData")]
		public PrivateEventData PrivateData { get; set; }
	}
}
