/*
 * An optional string key and value, read and written as XML elements key and value.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

[TranspilationSource]
public sealed class CstaStringKeyValuePair
{
  [XmlElement("key")] public string? Key { get; set; }

  [XmlElement("value")] public string? Value { get; set; }
}
