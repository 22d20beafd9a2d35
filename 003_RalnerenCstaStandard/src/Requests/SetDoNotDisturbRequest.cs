/*
 * Outgoing do-not-disturb update, serialized as a SetDoNotDisturb element with the device, the
 * on/off flag and an optional expiry.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "SetDoNotDisturb" ) ]
[TranspilationSource]
public sealed class SetDoNotDisturbRequest : CstaRequestWithId
{
    [XmlElement( "device" ) ]
    public string Device { get; set; }

    [XmlElement( "doNotDisturbOn" ) ]
    public bool DoNotDisturbOn { get; set; }

    /// <summary>
    /// The init accessor lets the expiry be assigned only during object initialization, unlike the
    /// other settable members.
    /// </summary>
    [XmlElement( "doNotDisturbExpiration" ) ]
    public DateTime? DoNotDisturbExpiration { get; init; }

    public override string MessageFormat() =>
        $"{base.MessageFormat()} for {{device}}";

    /// <summary>
    /// Appends Device after the type name; the flag and expiry do not appear in the log.
    /// </summary>
    public override object[] MessageParams() =>
        base.MessageParams()
            .Concat( MessageParamsInternal( Device ) )
            .ToArray();
}
