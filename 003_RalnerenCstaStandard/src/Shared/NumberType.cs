/*
 * Kinds of phone number with fixed values, written to JSON as their names through
 * JsonStringEnumConverter.
 */
namespace Ralneren.Csta.Standard.Shared
{
	using System;
	using System.Text.Json.Serialization;
	using Tapper;
	
	[TranspilationSource()]
	[Serializable()]
	[JsonConverter(typeof(JsonStringEnumConverter))]	
	public enum NumberType
	{
		None = 0, Hidden = 1, Main = 2, Mobile = 3, Teams = 4, Local = 5,
        Choice = 6
	}
}
