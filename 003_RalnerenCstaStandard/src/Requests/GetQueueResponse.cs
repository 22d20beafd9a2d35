/*
 * Deserialization target for the queue reply: the queue device's description and identifier, plus
 * private data that extends the shared type with a service level value.
 */
using System.Xml.Serialization;
using Tapper;
using Ralneren.Csta.Standard.Shared;

namespace Ralneren.Csta.Standard.Requests ;

[XmlRoot( Namespace = "http://www.ecma.ch/standards/ecma-323/csta/ed6" ) ]
[TranspilationSource]
public sealed class GetQueueResponse : CstaResponse
{
    [XmlElement( "queueDevice" ) ]
    public QueueDevice QueueDevice { get; set; }

    /// <summary>
    /// Has no initializer, so it stays null when the reply carries no privateData element.
    /// </summary>
    [XmlElement( "privateData" ) ]
    public QueueResponsePrivateData PrivateData { get; set; }
}

[TranspilationSource]
public sealed class QueueDevice
{
    [XmlElement( "deviceDescription" ) ]
    public string DeviceDescription { get; set; }

    [XmlElement( "deviceIdentifier" ) ]
    public string DeviceIdentifier { get; set; }
}

/// <summary>
/// Adds ServiceLevelAgreement to the shared private data. It stays 0 when the element is absent.
/// </summary>
[TranspilationSource]
public sealed class QueueResponsePrivateData : RequestResponsePrivateData
{
    [XmlElement( "serviceLevelAgreement" ) ]
    public int ServiceLevelAgreement { get; set; }
}
