/*
 * Outgoing reconnect request, serialized as a ReconnectCall element with both the active and the
 * held connection. Only the active side appears in the log line.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "ReconnectCall" ) ]
[TranspilationSource]
public sealed class ReconnectCallRequest : CstaRequestWithId
{
    [XmlElement( "activeCall" ) ]
    public Connection ActiveCall { get; set; }

    [XmlElement( "heldCall" ) ]
    public Connection HeldCall { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{deviceId}} with RequestId: {{requestId}}";

    /// <summary>
    /// Yields the type name, ActiveCall.DeviceId and PrivateData.RequestId; HeldCall is not read
    /// here.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( ActiveCall.DeviceId, PrivateData.RequestId ) )
            .ToArray();
}
