/*
 * Pairs two Connection values from the oldConnection and newConnection elements; either is null
 * when its element is missing.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

[TranspilationSource]
public sealed class ConnectionListItem
{
  [XmlElement("oldConnection")] public Connection? OldConnection { get; set; }

  [XmlElement("newConnection")] public Connection? NewConnection { get; set; }
}
