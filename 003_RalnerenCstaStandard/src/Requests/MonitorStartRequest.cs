/*
 * Outgoing monitor-start request, serialized as a MonitorStart element that wraps the object to
 * monitor.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "MonitorStart" ) ]
[TranspilationSource]
public sealed class MonitorStartRequest : CstaRequestWithId
{
    [XmlElement( "monitorObject" ) ]
    public MonitorObject MonitorObject { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{device}}";

    /// <summary>
    /// Fills {device} from MonitorObject.DeviceObject after the type name; MonitorObject must be
    /// set before logging.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( MonitorObject.DeviceObject ) )
            .ToArray();
}
