/*
 * Describes the AnswerCall request and appends the answered connection's device id and the request
 * id to the base template values.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests;

[XmlRoot("AnswerCall")]
[TranspilationSource]
public sealed class AnswerCallRequest : CstaRequestWithId
{
  [XmlElement("callToBeAnswered")] public Connection? CallToBeAnswered { get; set; }

  public override string MessageFormat() => base.MessageFormat() + " for {deviceId} with RequestId: {requestId}";

  /// <summary>
  /// Values follow the placeholder order: [json, deviceId, requestId], three in all.
  /// </summary>
  public override object[] MessageParams() =>
    base.MessageParams().Concat(MessageParamsInternal(CallToBeAnswered.DeviceId, PrivateData.RequestId)).ToArray();
}
