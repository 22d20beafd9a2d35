/*
 * Empty base that sets reply types apart from requests under CstaDocument.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests ;

[TranspilationSource]
public abstract class CstaResponse : CstaDocument
{
}
