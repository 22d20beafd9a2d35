/*
 * Describes the CancelConsultationCall request; its template values are the base JSON, the
 * existing call's device id and the request id, in that order.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests;

[XmlRoot("CancelConsultationCall")]
[TranspilationSource]
public sealed class CancelConsultationCallRequest : CstaRequestWithId
{
  /// <summary>
  /// XmlSerializer matches the element name existingCall case-sensitively.
  /// </summary>
  [XmlElement("existingCall")] public Connection? ExistingCall { get; set; }

  public override string MessageFormat() => base.MessageFormat() + " for {deviceId} with RequestId: {requestId}";

  public override object[] MessageParams() =>
    base.MessageParams().Concat(
      MessageParamsInternal(ExistingCall.DeviceId, PrivateData.RequestId)).ToArray();
}
