/*
 * Outgoing hold-call request, serialized as a HoldCall element naming the connection to hold.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "HoldCall" ) ]
[TranspilationSource]
public sealed class HoldCallRequest : CstaRequestWithId
{
    [XmlElement( "callToBeHeld" ) ]
    public Connection CallToBeHeld { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{deviceId}} with RequestId: {{requestId}}";

    /// <summary>
    /// Produces the type name, CallToBeHeld.DeviceId and PrivateData.RequestId in placeholder
    /// order; CallToBeHeld and PrivateData must be set.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( CallToBeHeld.DeviceId, PrivateData.RequestId ) )
            .ToArray();
}
