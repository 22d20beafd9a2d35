/*
 * Carries a snapshot of queue statistics tied to a connection id: current, servicing and waiting
 * calls, running totals, wait and talk times, and per-agent figures under agentList. Unlike the
 * queue added, member and removed events, it declares no XmlRoot namespace and no private data.
 */
namespace Ralneren.Csta.Standard.Events
{
	using System.Xml.Serialization;
	using System.Xml;
	using Ralneren.Csta.Standard.Shared;
	using Tapper;
	
	[TranspilationSource()]
	public sealed class QueueStatisticsEvent : CstaEventWithConnectionId
	{
		[XmlElement("localNumber")]
		public string LocalNumber { get; set; }
		
		/// <summary>
		/// Counters are value types, so an absent element deserializes as 0 and cannot be told
		/// apart from a real zero.
		/// </summary>
		[XmlElement("currentCalls")]
		public int CurrentCalls { get; set; }
		
		[XmlElement("servicingCalls")]
		public int ServicingCalls { get; set; }
		
		[XmlElement("waitingCalls")]
		public int WaitingCalls { get; set; }
		
		/// <summary>
		/// Time values are long while queue counts are int; this class does not fix their unit.
		/// </summary>
		[XmlElement("maxCurrentWait")]
		public long MaxCurrentWait { get; set; }
		
		[XmlElement("totalNoOfCalls")]
		public int TotalNoOfCalls { get; set; }
		
		[XmlElement("totalAnsweredCalls")]
		public int TotalAnsweredCalls { get; set; }
		
		[XmlElement("totalMissedCalls")]
		public int TotalMissedCalls { get; set; }
		
		[XmlElement("averageWaitTime")]
		public long AverageWaitTime { get; set; }
		
		[XmlElement("averageTalkTime")]
		public long AverageTalkTime { get; set; }
		
		[XmlElement("maxWaitTime")]
		public long MaxWaitTime { get; set; }
		
		[XmlArray("agentList")]
		[XmlArrayItem("agentListItem")]
		public AgentListItem[] Agents { get; set; }
	}
	
	/// <summary>
	/// Per-agent figures for one device; its call totals are long, unlike the int totals on the
	/// queue itself.
	/// </summary>
	[TranspilationSource()]
	public sealed class AgentListItem
	{
		[XmlElement("device")]
		public Device Device { get; set; }
		
		[XmlElement("totalNoOfCalls")]
		public long TotalNoOfCalls { get; set; }
		
		[XmlElement("totalAnsweredCalls")]
		public long TotalAnsweredCalls { get; set; }
		
		[XmlElement("totalMissedCalls")]
		public long TotalMissedCalls { get; set; }
		
		[XmlElement("averageTalkTime")]
		public long AverageTalkTime { get; set; }
	}
}
