/*
 * Outgoing generate-digits request, serialized as a GenerateDigits element that holds the
 * connection to send on and the characters to send. The log line reports the device and request
 * id, never the characters.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "GenerateDigits" ) ]
[TranspilationSource]
public sealed class GenerateDigitsRequest : CstaRequestWithId
{
    [XmlElement( "connectionToSendDigits" ) ]
    public Connection ConnectionToSendDigits { get; set; }

    [XmlElement( "charactersToSend" ) ]
    public string CharactersToSend { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{deviceId}} with RequestId: {{requestId}}";

    /// <summary>
    /// Produces the type name, ConnectionToSendDigits.DeviceId and PrivateData.RequestId, in
    /// placeholder order. Both referenced objects must be non-null when this is called.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( ConnectionToSendDigits.DeviceId, PrivateData.RequestId ) )
            .ToArray();
}
