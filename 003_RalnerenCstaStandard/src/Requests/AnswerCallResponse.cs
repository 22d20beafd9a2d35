/*
 * Holds the reply to AnswerCall; since XmlRoot gives no element name, the root element is named
 * after the class, AnswerCallResponse, under the namespace set there.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests;

[TranspilationSource]
[XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
public sealed class AnswerCallResponse : CstaResponse
{
  [XmlElement("answeredConnection")]
  public Connection? AnsweredConnection { get; set; }

  [XmlElement("privateData")]
  public RequestResponsePrivateData PrivateData { get; set; } = new();
}
