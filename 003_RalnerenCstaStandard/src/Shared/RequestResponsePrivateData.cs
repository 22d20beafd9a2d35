/*
 * Carries the requestID element; the responses here hold it as PrivateData.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

[TranspilationSource]
public class RequestResponsePrivateData
{
  [XmlElement("requestID")] public string? RequestId { get; set; }
}
