/*
 * Outgoing consultation-call request, serialized as a ConsultationCall element naming the existing
 * connection and the device to consult. Its log message extends the base "Sending {requestType}"
 * with a device id and a request id.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "ConsultationCall" ) ]
[TranspilationSource]
public sealed class ConsultationCallRequest : CstaRequestWithId
{
    [XmlElement( "existingCall" ) ]
    public Connection ExistingCall { get; set; }
    
    [XmlElement( "consultedDevice" ) ]
    public string ConsultedDevice { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{deviceId}} with RequestId: {{requestId}}";

    /// <summary>
    /// Yields the runtime type name, then ExistingCall.DeviceId, then PrivateData.RequestId,
    /// matching the placeholders in order. ExistingCall and PrivateData must both be set before
    /// this is called.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( ExistingCall.DeviceId, PrivateData.RequestId ) )
            .ToArray();
}
