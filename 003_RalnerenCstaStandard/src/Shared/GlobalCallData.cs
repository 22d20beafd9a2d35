/*
 * Holds two linkage-id strings, the old and the current global one; each stays null if its XML
 * element is absent.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Shared;

[TranspilationSource]
public sealed class GlobalCallData
{
  /// <see cref="CallLinkageData.GlobalCallData" />
  [XmlElement("oldGlobalCallLinkageId")] public string? OldGlobalCallLinkageId { get; set; }

  /// <see cref="CallLinkageData.GlobalCallData" />
  [XmlElement("globalCallLinkageId")] public string? GlobalCallLinkageId { get; set; }
}
