/*
 * Carries one device identifier string from the deviceIdentifier element.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

[TranspilationSource]
public sealed class Device
{
  [XmlElement("deviceIdentifier")] public string? DeviceIdentifier { get; set; }
}
