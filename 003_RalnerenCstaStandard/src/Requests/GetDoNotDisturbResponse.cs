/*
 * Deserialization target for the do-not-disturb query reply, whose root takes the class name in
 * the CSTA namespace. It reports the on/off flag and an optional expiry time.
 */
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6" ) ]
[TranspilationSource]
public sealed class GetDoNotDisturbResponse : CstaResponse
{
    [XmlElement( "doNotDisturbOn" ) ]
    public bool DoNotDisturbOn { get; set; }

    [XmlElement( "doNotDisturbExpiration" ) ]
    public DateTime? DoNotDisturbExpiration { get; set; }

    /// <summary>
    /// XmlSerializer pairs this with DoNotDisturbExpiration by its Specified suffix and omits the
    /// element when it returns false. XmlIgnore and JsonIgnore keep the flag itself out of the XML
    /// and JSON output.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    public bool DoNotDisturbExpirationSpecified => DoNotDisturbExpiration != null;

    [XmlElement( "privateData" ) ]
    public RequestResponsePrivateData PrivateData { get; set; } = new ();
}
