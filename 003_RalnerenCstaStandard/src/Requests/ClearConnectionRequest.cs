/*
 * Describes the ClearConnection request, formatted through the same three-placeholder template as
 * the other requests here, filled from the cleared connection's device id and the request id.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests;

[XmlRoot("ClearConnection")]
[TranspilationSource]
public sealed class ClearConnectionRequest : CstaRequestWithId
{
  [XmlElement("connectionToBeCleared")]
  public Connection? ConnectionToBeCleared { get; set; }

  public override string MessageFormat() => base.MessageFormat() + " for {deviceId} with RequestId: {requestId}";

  /// <summary>
  /// Concat keeps the base JSON first, so it lines up with {json}.
  /// </summary>
  public override object[] MessageParams() =>
    base.MessageParams().Concat(
      MessageParamsInternal(ConnectionToBeCleared.DeviceId, PrivateData.RequestId)).ToArray();
}
