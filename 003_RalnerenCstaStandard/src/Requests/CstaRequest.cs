/*
 * Base for outgoing requests: it logs "Sending {requestType}" and fills that placeholder with the
 * runtime type name, such as MakeCallRequest.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests ;

[TranspilationSource]
public abstract class CstaRequest : CstaDocument
{
    public override string MessageFormat() => "Sending {requestType}";
    public override object[] MessageParams() => MessageParamsInternal( GetType().Name );
}
