/*
 * Outgoing retrieve-call request, serialized as a RetrieveCall element naming the held connection
 * to retrieve.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "RetrieveCall" ) ]
[TranspilationSource]
public sealed class RetrieveCallRequest : CstaRequestWithId
{
    [XmlElement( "callToBeRetrieved" ) ]
    public Connection CallToBeRetrieved { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{deviceId}} with RequestId: {{requestId}}";

    /// <summary>
    /// Produces the type name, CallToBeRetrieved.DeviceId and PrivateData.RequestId in placeholder
    /// order; both objects must be set.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( CallToBeRetrieved.DeviceId, PrivateData.RequestId ) )
            .ToArray();
}
