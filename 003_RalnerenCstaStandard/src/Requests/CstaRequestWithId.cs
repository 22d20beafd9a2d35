/*
 * Request base that adds a privateData element. It has no default, so it must be assigned before
 * subclasses read PrivateData.RequestId.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[TranspilationSource]
public abstract class CstaRequestWithId : CstaRequest
{
    [XmlElement( "privateData" ) ]
    public RequestResponsePrivateData PrivateData { get; set; }
}
