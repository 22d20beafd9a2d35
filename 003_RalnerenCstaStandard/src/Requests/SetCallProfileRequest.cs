/*
 * Outgoing set-call-profile request, serialized as a SetCallProfile element with the device and
 * the profile to apply.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "SetCallProfile" ) ]
[TranspilationSource]
public sealed class SetCallProfileRequest : CstaRequestWithId
{
    [XmlElement( "device" ) ]
    public string Device { get; set; }

    [XmlElement( "callProfile" ) ]
    public CallProfile CallProfile { get; set; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{device}}";

    /// <summary>
    /// Logs only Device after the type name; the profile content is left out of the message.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( Device ) )
            .ToArray();
}
