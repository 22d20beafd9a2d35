/*
 * Session-timer reset request, serialized as a ResetApplicationSessionTimer element. It derives
 * straight from CstaRequest, so it has no private data or request id.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( "ResetApplicationSessionTimer" ) ]
[TranspilationSource]
public sealed class ResetApplicationSessionTimerRequest : CstaRequest
{
    [XmlElement( "requestedSessionDuration" ) ]
    public int RequestedSessionDuration { get; set; }
    
    /// <summary>
    /// Both overrides defer to the base, so the log reads "Sending
    /// ResetApplicationSessionTimerRequest".
    /// </summary>
    public override string MessageFormat() => base.MessageFormat();
    public override object[] MessageParams() => base.MessageParams();
}
