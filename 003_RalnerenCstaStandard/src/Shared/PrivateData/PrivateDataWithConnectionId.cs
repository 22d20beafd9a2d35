/*
 * Adds a connectionId string to event private data; sealed, unlike PrivateCallEventData.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared.PrivateData;

[TranspilationSource]
public sealed class PrivateDataWithConnectionId : PrivateEventData
{
  [XmlElement("connectionId")] public string? ConnectionId { get; set; }
}
