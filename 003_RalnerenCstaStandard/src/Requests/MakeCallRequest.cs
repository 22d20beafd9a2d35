/*
 * Outgoing make-call request, serialized as a MakeCall element with the calling device, the called
 * number and an autoOriginate value, all as strings.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "MakeCall" ) ]
[TranspilationSource]
public sealed class MakeCallRequest : CstaRequestWithId
{
    [XmlElement( "callingDevice" ) ]
    public string CallingDevice { get; set; }
    
    [XmlElement( "calledDirectoryNumber" ) ]
    public string CalledDirectoryNumber { get; set; }

    [XmlElement( "autoOriginate" ) ]
    public string AutoOriginate { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{deviceId}} with RequestId: {{requestId}}";

    /// <summary>
    /// Uses the CallingDevice string directly as {deviceId}, so only PrivateData must be non-null.
    /// It yields MakeCallRequest, the caller and the request id.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( CallingDevice, PrivateData.RequestId ) )
            .ToArray();
}
