/*
 * Carries the deviceObject element's text as a nullable string.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

[TranspilationSource]
public sealed class MonitorObject
{
  [XmlElement("deviceObject")] public string? DeviceObject { get; set; }
}
