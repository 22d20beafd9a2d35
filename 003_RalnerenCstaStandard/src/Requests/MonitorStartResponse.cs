/*
 * Deserialization target for the monitor-start reply: the monitor cross-reference id, plus its own
 * private data type that does not derive from the shared one.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6" ) ]
[TranspilationSource]
public sealed class MonitorStartResponse : CstaResponse
{
    [XmlElement( "monitorCrossRefID" ) ]
    public string MonitorCrossRefId { get; set; }

    /// <summary>
    /// Has no initializer, so it is null when the reply omits privateData.
    /// </summary>
    [XmlElement( "privateData" ) ]
    public PrivateDataMonitorStartResponse PrivateData { get; set; }
}

/// <summary>
/// Private data for monitor start: the monitored connection, request id and number type as read,
/// with MonitorCount staying 0 when absent.
/// </summary>
[TranspilationSource]
public sealed class PrivateDataMonitorStartResponse
{
    [XmlElement( "monitoredConnection" ) ]
    public Connection MonitoredConnection { get; set; }

    [XmlElement( "requestID" ) ]
    public string RequestId { get; set; }

    [XmlElement( "numberType" ) ]
    public string NumberType { get; set; }

    [XmlElement( "monitorCount" ) ]
    public int MonitorCount { get; set; }
}
