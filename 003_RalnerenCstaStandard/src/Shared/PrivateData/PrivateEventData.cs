/*
 * Base private data for events; eventOrderIncrement is a long that stays zero when missing.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared.PrivateData;

[TranspilationSource]
public class PrivateEventData
{
  [XmlElement("eventOrderIncrement")]
  public long EventOrderIncrement { get; set; }
}
