/*
 * An XML-serializable list entry holding one device identifier, read from and written to a
 * deviceIdentifier element.
 */
namespace Ralneren.Csta.Standard.Events
{
    using Tapper;
    using System.Xml;
    using System.Xml.Serialization;
    using Ralneren.Csta.Standard.Shared;
    
    [TranspilationSource()]
    public sealed class DeviceRelationListItem
    {
        [XmlElement("deviceIdentifier")]
        public string DeviceIdentifier { get; set; }
    }
}
