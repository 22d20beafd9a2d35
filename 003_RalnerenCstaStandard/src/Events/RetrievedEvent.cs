/*
 * Signals a retrieved connection, naming the connection, the retrieving device, local connection
 * info and call linkage data, in the ECMA-323 edition 6 CSTA namespace.
 */
namespace Ralneren.Csta.Standard.Events
{
	using Ralneren.Csta.Standard.Shared;
	using System.Xml.Serialization;
	using Ralneren.Csta.Standard.Shared.PrivateData;
	using Tapper;
	
	[TranspilationSource()]
	[XmlRoot(Namespace="http://www.ecma.ch/standards/ecma-323/csta/ed6")]	
	public sealed class RetrievedEvent : CstaEvent
	{
		[XmlElement("retrievedConnection")]
		public Connection RetrievedConnection { get; set; }
		
		[XmlElement("retrievingDevice")]
		public Device RetrievingDevice { get; set; }
		
		[XmlElement("localConnectionInfo")]
		public string LocalConnectionInfo { get; set; }
		
		[XmlElement("callLinkageData")]
		public CallLinkageData CallLinkageData { get; set; }
		
		/// <summary>
		/// Typed as PrivateDataRetrievedEvent rather than the PrivateEventData the other events
		/// use.
		/// </summary>
		[XmlElement("privateData")]
		public PrivateDataRetrievedEvent PrivateData { get; set; }
	}
	
	/// <summary>
	/// Adds no members; it only gives the retrieved event its own private data type derived from
	/// PrivateCallEventData.
	/// </summary>
	[TranspilationSource()]
	public sealed class PrivateDataRetrievedEvent : PrivateCallEventData
	{
	}
}
