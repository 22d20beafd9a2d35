/*
 * Route handling options with None at 0 and the rest following as 1 and 2, written to JSON as
 * names.
 */
namespace Ralneren.Csta.Standard.Shared
{
	using System;
	using System.Text.Json.Serialization;
	using Tapper;
	
	[TranspilationSource()]
	[Serializable()]
	[JsonConverter(typeof(JsonStringEnumConverter))]	
	public enum RouteHandling
	{
		None = 0,
		UnifiedBusy,
		NotifyOnCallWaiting
	}
}
