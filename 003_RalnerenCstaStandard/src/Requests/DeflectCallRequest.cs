/*
 * Outgoing deflect-call request, serialized as a DeflectCall element that holds the connection to
 * divert and the new destination string. Its log line adds the device and request ids to the base
 * text.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "DeflectCall" ) ]
[TranspilationSource]
public sealed class DeflectCallRequest : CstaRequestWithId
{
    [XmlElement( "callToBeDiverted" ) ]
    public Connection CallToBeDiverted { get; set; }

    [XmlElement( "newDestination" ) ]
    public string NewDestination { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{deviceId}} with RequestId: {{requestId}}";

    /// <summary>
    /// Appends CallToBeDiverted.DeviceId and PrivateData.RequestId after the type name. For
    /// example, it yields DeflectCallRequest, then the device, then the id. Both objects must be
    /// non-null.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( CallToBeDiverted.DeviceId, PrivateData.RequestId ) )
            .ToArray();
}
