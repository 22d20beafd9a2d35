/*
 * Checks, without any hub, two ways that messages become text: the log templates and values that
 * requests and events produce, and the XML mapping of CSTA documents through XmlSerializer. The
 * log tests compare each template with its parameter array, whose values must follow placeholder
 * order. The XML tests either read a literal document into the types or write a type and inspect
 * the resulting elements by name and namespace. One test round-trips an event to show that reading
 * and writing agree.
 */
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using Ralneren.Csta.Standard.Events;
using Ralneren.Csta.Standard.Requests;
using Ralneren.Csta.Standard.Shared;
using Xunit;

namespace Ralneren.Tests;

public class LogTemplateTests
{
    [Fact]
    public void RequestWithDeviceAndRequestIdGivesValuesInPlaceholderOrder()
    {
        var request = new HoldCallRequest
        {
            CallToBeHeld = new Connection { CallId = "c1", DeviceId = "201" },
            PrivateData = new RequestResponsePrivateData { RequestId = "r7" }
        };

        // The three placeholders take the request's type name, the held connection's device and
        // the private data's request id, in that order.
        Assert.Equal("Sending {requestType} for {deviceId} with RequestId: {requestId}", request.MessageFormat());
        Assert.Equal(new object[] { "HoldCallRequest", "201", "r7" }, request.MessageParams());
    }

    [Fact]
    public void DeviceOnlyRequestLogsTheDevice()
    {
        var request = new GetDoNotDisturbRequest { Device = "201" };

        // With no private data the template leaves out the RequestId part and names its
        // placeholder device rather than deviceId.
        Assert.Equal("Sending {requestType} for {device}", request.MessageFormat());
        Assert.Equal(new object[] { "GetDoNotDisturbRequest", "201" }, request.MessageParams());
    }

    [Fact]
    public void StartApplicationSessionLogsTheUserAndNeverThePassword()
    {
        var request = new StartApplicationSessionRequest
        {
            ApplicationInfo = new ApplicationInfo
            {
                ApplicationSpecificInfo = new ApplicationSpecificInfo { UserId = "alice", Password = "s3cret" }
            }
        };

        // Only two values come back, the type name and the user id, so the password set above
        // appears nowhere in the log arguments.
        Assert.Equal("Sending {requestType} for user {userId}", request.MessageFormat());
        Assert.Equal(new object[] { "StartApplicationSessionRequest", "alice" }, request.MessageParams());
    }

    [Fact]
    public void EventJsonHoldsTheSubclassMembers()
    {
        var held = new HeldEvent
        {
            MonitorCrossRefId = "m1",
            HoldingDevice = new Device { DeviceIdentifier = "201" }
        };

        // An event logs as one JSON string; finding HoldingDevice next to MonitorCrossRefId shows
        // that the JSON covers the members of HeldEvent itself.
        Assert.Equal("{json}", held.MessageFormat());
        var json = Assert.IsType<string>(Assert.Single(held.MessageParams()));
        Assert.Contains("\"HoldingDevice\":{\"DeviceIdentifier\":\"201\"}", json);
        Assert.Contains("\"MonitorCrossRefId\":\"m1\"", json);
    }
}

public class XmlMappingTests
{
    /// <summary>
    /// The XML namespace of the CSTA event documents used below.
    /// </summary>
    private const string Ed6 = "http://www.ecma.ch/standards/ecma-323/csta/ed6";

    /// <summary>
    /// Deserializes from a string; XmlSerializer throws InvalidOperationException when the root
    /// name or namespace does not match T.
    /// </summary>
    private static T Read<T>(string xml) => (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));

    /// <summary>
    /// Serializes to a string and parses the result into an XElement, so tests can query element
    /// names and namespaces instead of comparing text.
    /// </summary>
    private static XElement Write<T>(T document)
    {
        var writer = new StringWriter();
        new XmlSerializer(typeof(T)).Serialize(writer, document);
        return XElement.Parse(writer.ToString());
    }

    [Fact]
    public void DeliveredEventIsReadWithItsUserInputs()
    {
        // Element names are lower camel case with ID in capitals and map onto the properties; the
        // userInputs wrapper holds repeated userInput elements.
        var delivered = Read<DeliveredEvent>($"""
            <DeliveredEvent xmlns="{Ed6}">
              <monitorCrossRefID>m1</monitorCrossRefID>
              <connection><callID>c1</callID><deviceID>201</deviceID></connection>
              <originatingNIDConnection><callID>c0</callID></originatingNIDConnection>
              <callingDevice><deviceIdentifier>202</deviceIdentifier></callingDevice>
              <privateData>
                <eventOrderIncrement>3</eventOrderIncrement>
                <isCstaOriginated>true</isCstaOriginated>
                <callerName>Bob</callerName>
                <userInputs>
                  <userInput><key>lang</key><value>en</value></userInput>
                  <userInput><key>queue</key><value>sales</value></userInput>
                </userInputs>
              </privateData>
            </DeliveredEvent>
            """);

        Assert.Equal("m1", delivered.MonitorCrossRefId);
        Assert.Equal("c1", delivered.Connection.CallId);
        Assert.Equal("201", delivered.Connection.DeviceId);
        Assert.Equal("c0", delivered.OriginatingNIDConnection.CallId);
        Assert.Equal("202", delivered.CallingDevice.DeviceIdentifier);
        Assert.Equal(3, delivered.PrivateData.EventOrderIncrement);
        Assert.True(delivered.PrivateData.IsCstaOriginated);
        Assert.Equal("Bob", delivered.PrivateData.CallerName);
        // Turning each pair into key=value checks both the contents and the document order of the
        // user inputs.
        Assert.Equal(new[] { "lang=en", "queue=sales" },
            System.Array.ConvertAll(delivered.PrivateData.UserInputs, input => $"{input.Key}={input.Value}"));
    }

    [Fact]
    public void EstablishedEventIsReadBackAsWritten()
    {
        var written = new EstablishedEvent
        {
            EstablishedConnection = new Connection { CallId = "c1", DeviceId = "202" },
            AnsweringDevice = new Device { DeviceIdentifier = "202" },
            CallLinkageData = new CallLinkageData { GlobalCallData = new GlobalCallData { GlobalCallLinkageId = "g1" } },
            PrivateData = new PrivateDataEstablishedEvent
            {
                CallDirection = "inbound",
                UserInputs = new[] { new CstaStringKeyValuePair { Key = "pin", Value = "42" } }
            }
        };

        // Writes the event and reads the same text back, so the assertions show that writing and
        // reading use the same names.
        var xml = Write(written);
        var read = Read<EstablishedEvent>(xml.ToString());

        // Both the root and its child are in the event namespace.
        Assert.Equal(XName.Get("EstablishedEvent", Ed6), xml.Name);
        Assert.NotNull(xml.Element(XName.Get("establishedConnection", Ed6)));
        Assert.Equal("c1", read.EstablishedConnection.CallId);
        Assert.Equal("202", read.AnsweringDevice.DeviceIdentifier);
        Assert.Equal("g1", read.CallLinkageData.GlobalCallData.GlobalCallLinkageId);
        Assert.Equal("inbound", read.PrivateData.CallDirection);
        Assert.Equal("42", Assert.Single(read.PrivateData.UserInputs).Value);
    }

    [Fact]
    public void NullDoNotDisturbExpirationWritesNoElement()
    {
        var expiration = XName.Get("doNotDisturbExpiration", Ed6);

        // A null expiration, on the event and on the get response alike, writes no element at all;
        // a set value writes one.
        Assert.Null(Write(new DoNotDisturbEvent { DoNotDisturbOn = true }).Element(expiration));
        Assert.Null(Write(new GetDoNotDisturbResponse { DoNotDisturbOn = true }).Element(expiration));
        Assert.NotNull(Write(new DoNotDisturbEvent { DoNotDisturbExpiration = new System.DateTime(2026, 12, 24) }).Element(expiration));
    }

    [Fact]
    public void RequestWritesItsRootName()
    {
        var makeCall = Write(new MakeCallRequest
        {
            CallingDevice = "201",
            CalledDirectoryNumber = "202",
            PrivateData = new RequestResponsePrivateData { RequestId = "r1" }
        });

        // The root is written as MakeCall, without the Request suffix of the type name.
        Assert.Equal("MakeCall", makeCall.Name.LocalName);
        // Plain names here match only elements in no namespace, so the request's children are
        // written unqualified.
        Assert.Equal("202", (string)makeCall.Element("calledDirectoryNumber"));
        Assert.Equal("r1", (string)makeCall.Element("privateData").Element("requestID"));
        // The same root rule holds for SnapShotDeviceRequest.
        Assert.Equal("SnapShotDevice", Write(new SnapShotDeviceRequest { SnapshotObject = "201" }).Name.LocalName);
    }
}
