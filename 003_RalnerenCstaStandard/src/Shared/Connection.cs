/*
 * Identifies one connection by call id and device id, mapped to the callID and deviceID elements.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

[TranspilationSource]
public class Connection
{
  [XmlElement("callID")] public string? CallId { get; set; }

  [XmlElement("deviceID")] public string? DeviceId { get; set; }
}
