/*
 * Positive reply to a session-timer reset, giving the granted session duration, which reads as 0
 * when absent.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6" ) ]
[TranspilationSource]
public sealed class ResetApplicationSessionTimerPosResponse : CstaResponse
{
    [XmlElement( "actualSessionDuration" ) ]
    public int ActualSessionDuration { get; set; }
}
