/*
 * Maps the ECMA-323 do-not-disturb event: the device, whether the feature is on, and an optional
 * expiration.
 */
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;
using Ralneren.Csta.Standard.Shared.PrivateData;

namespace Ralneren.Csta.Standard.Events {
    [TranspilationSource]
    [XmlRoot(Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6")]
    public sealed class DoNotDisturbEvent : CstaEvent {
        [XmlElement("device")]
        public Device Device { get; set; }
        [XmlElement("doNotDisturbOn")]
        public bool DoNotDisturbOn { get; set; }
        [XmlElement("doNotDisturbExpiration")]
        public DateTime? DoNotDisturbExpiration { get; set; }
        /// <summary>
        /// XmlSerializer consults this Specified-style flag, so a null expiration omits the element
        /// entirely; JsonIgnore keeps the helper out of JSON.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool DoNotDisturbExpirationSpecified => DoNotDisturbExpiration.HasValue;
        [XmlElement("privateData")]
        public PrivateEventData PrivateData { get; set; }
    }
}
