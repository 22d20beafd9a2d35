using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

/// <summary>
/// A device's call profile, as the presence event carries it in callProfileId and callProfileName.
/// </summary>
[TranspilationSource]
public sealed class CallProfile
{
  [XmlElement("id")] public int Id { get; set; }

  [XmlElement("name")] public string? Name { get; set; }
}
