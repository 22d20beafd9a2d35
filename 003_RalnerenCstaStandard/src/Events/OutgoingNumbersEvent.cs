/*
 * Models an event tied to a connection id that carries outgoing numbers, serialized as an
 * outgoingNumbers element wrapping outgoingNumber children that each hold one number string.
 */
namespace Ralneren.Csta.Standard.Events
{
    using Tapper;
    using System.Xml;
    using System.Xml.Serialization;
    using Ralneren.Csta.Standard.Shared;
    
    [TranspilationSource()]
    public sealed class OutgoingNumbersEvent : CstaEventWithConnectionId
    {        
        /// <summary>
        /// XmlSerializer leaves this null when the wrapper element is absent and gives an empty
        /// array when it is present but empty.
        /// </summary>
        [XmlArray("outgoingNumbers")]
        [XmlArrayItem("outgoingNumber")]
        public OutgoingNumber[] OutgoingNumbers { get; set; }
    }
    
    [TranspilationSource()]
    public sealed class OutgoingNumber
    {
        [XmlElement("number")]
        public string Number { get; set; }
    }
}
