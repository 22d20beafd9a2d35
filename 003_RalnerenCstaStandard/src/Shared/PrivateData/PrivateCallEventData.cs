/*
 * Extends event private data with a CSTA-origin flag and a request-type string; the flag defaults
 * to false when its element is absent.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared.PrivateData;

[TranspilationSource]
public class PrivateCallEventData : PrivateEventData
{
  [XmlElement("isCstaOriginated")] public bool IsCstaOriginated { get; set; }

  [XmlElement("cstaCallRequestType")]
  public string? CstaCallRequestType { get; set; }
}
