/*
 * Outgoing directed-pickup request, serialized as a DirectedPickupCall element with the call to
 * pick up and the requesting device. The log line reports the requesting device, not the picked-up
 * call's device.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "DirectedPickupCall" ) ]
[TranspilationSource]
public sealed class DirectedPickupCallRequest : CstaRequestWithId
{
    [XmlElement( "callToBePickedUp" ) ]
    public Connection CallToBePickedUp { get; set; }

    [XmlElement( "requestingDevice" ) ]
    public RequestingDevice RequestingDevice { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{deviceId}} with RequestId: {{requestId}}";

    /// <summary>
    /// Fills {deviceId} from RequestingDevice.DeviceId and {requestId} from PrivateData.RequestId,
    /// after the type name. RequestingDevice and PrivateData must be set.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal(
                RequestingDevice.DeviceId,
                PrivateData.RequestId ) )
            .ToArray();
}

/// <summary>
/// Wrapper that nests the requesting device's id inside a deviceID child element.
/// </summary>
[TranspilationSource]
public sealed class RequestingDevice
{
    [XmlElement( "deviceID" ) ]
    public string DeviceId { get; set; }
}
