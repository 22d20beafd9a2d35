/*
 * Outgoing monitor-stop request, serialized as a MonitorStop element carrying the cross-reference
 * id from a monitor-start reply.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests;

[XmlRoot( "MonitorStop" ) ]
[TranspilationSource]
public sealed class MonitorStopRequest : CstaRequestWithId
{
    [XmlElement( "monitorCrossRefID" ) ]
    public string MonitorCrossRefId { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{device}}";

    /// <summary>
    /// The {device} placeholder receives MonitorCrossRefId, after the type name.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( MonitorCrossRefId ) )
            .ToArray();
}
