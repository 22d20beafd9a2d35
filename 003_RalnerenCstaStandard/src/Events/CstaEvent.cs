/*
 * Abstract event base that adds the monitorCrossRefID element, inherited by every event class in
 * these files.
 */
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    public abstract class CstaEvent : CstaDocument {
        [XmlElement("monitorCrossRefID")]
        public string MonitorCrossRefId { get; set; }
    }
}
