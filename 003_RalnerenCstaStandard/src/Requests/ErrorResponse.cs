/*
 * Error reply read from a CSTAErrorCode root that gives no namespace. Security, details and
 * operation stay raw strings, and private data defaults to an empty instance.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "CSTAErrorCode" ) ]
[TranspilationSource]
public sealed class ErrorResponse : CstaResponse
{
    [XmlElement( "security" ) ]
    public string Security { get; set; }

    [XmlElement( "details" ) ]
    public string Details { get; set; }

    [XmlElement( "operation" ) ]
    public string Operation { get; set; }

    [XmlElement( "privateData" ) ]
    public RequestResponsePrivateData PrivateData { get; set; } = new ();
}
