/*
 * Deserialization target for the retrieve-call reply; the root takes the class name in the CSTA
 * namespace, and private data defaults to an empty instance.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6" ) ]
[TranspilationSource]
public sealed class RetrieveCallResponse : CstaResponse
{
    [XmlElement( "privateData" ) ]
    public RequestResponsePrivateData PrivateData { get; set; } = new ();
}
