/*
 * Wraps the optional globalCallData element; the property is null when the element is absent.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

[TranspilationSource]
public sealed class CallLinkageData
{
  [XmlElement("globalCallData")] public GlobalCallData? GlobalCallData { get; set; }
}
