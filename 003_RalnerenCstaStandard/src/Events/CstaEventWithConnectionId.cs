/*
 * Abstract event base whose privateData element is typed as PrivateDataWithConnectionId;
 * MonitorStartedEvent derives from it to get that payload.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared.PrivateData;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    public abstract class CstaEventWithConnectionId : CstaEvent {
        [XmlElement("privateData")]
        public PrivateDataWithConnectionId PrivateData { get; set; }
    }
}
