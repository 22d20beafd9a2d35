/*
 * Outgoing forwarding query, serialized as a GetForwarding element naming one device.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "GetForwarding" ) ]
[TranspilationSource]
public sealed class GetForwardingRequest : CstaRequestWithId
{
    [XmlElement( "device" ) ]
    public string Device { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{device}}";

    /// <summary>
    /// Appends Device after the type name, so the message reads "Sending GetForwardingRequest for"
    /// followed by the device.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( Device ) )
            .ToArray();
}
