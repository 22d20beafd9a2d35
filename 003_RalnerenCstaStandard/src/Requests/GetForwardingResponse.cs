/*
 * Deserialization target for the forwarding query reply: a list of forwarding entries plus private
 * data that defaults to an empty instance. The root takes the class name in the CSTA namespace.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6" ) ]
[TranspilationSource]
public sealed class GetForwardingResponse : CstaResponse
{
    /// <summary>
    /// Read from a forwardingList element that wraps one forwardListItem child per entry.
    /// </summary>
    [XmlArray( "forwardingList" ) ]
    [XmlArrayItem( "forwardListItem" ) ]
    public ForwardListItem[] ForwardingList { get; set; }

    [XmlElement( "privateData" ) ]
    public RequestResponsePrivateData PrivateData { get; set; } = new ();
}

/// <summary>
/// One forwarding entry. Type, status, target number and ring duration all stay unparsed strings.
/// </summary>
[TranspilationSource]
public sealed class ForwardListItem
{
    [XmlElement( "forwardingType" ) ]
    public string ForwardingType { get; set; }

    [XmlElement( "forwardStatus" ) ]
    public string ForwardStatus { get; set; }

    [XmlElement( "forwardDN" ) ]
    public string ForwardDN { get; set; }

    [XmlElement( "ringDuration" ) ]
    public string RingDuration { get; set; }
}
