/*
 * Builds the StartApplicationSession request carrying user credentials and a requested duration.
 * It logs the user id alone and leaves the password out of the message.
 */
using System.Linq;
using System.Xml.Serialization;
using Tapper;

namespace Ralneren.Csta.Standard.Requests {
    /// <summary>
    /// Derives from CstaRequest rather than CstaRequestWithId, unlike the other requests in these
    /// files.
    /// </summary>
    [TranspilationSource]
    [XmlRoot("StartApplicationSession", IsNullable = false)]
    public sealed class StartApplicationSessionRequest : CstaRequest {
        [XmlElement("applicationInfo")]
        public ApplicationInfo ApplicationInfo { get; set; }
        [XmlElement("requestedSessionDuration")]
        public int RequestedSessionDuration { get; set; }
        
        public override string MessageFormat() => base.MessageFormat() + " for user {userId}";
        /// <summary>
        /// Walks ApplicationInfo.ApplicationSpecificInfo, so both must be non-null or logging
        /// throws NullReferenceException.
        /// </summary>
        public override object[] MessageParams() => base.MessageParams().Concat(MessageParamsInternal(ApplicationInfo.ApplicationSpecificInfo.UserId)).ToArray();
    }
    
    [TranspilationSource]
    public sealed class ApplicationInfo {
        [XmlElement("applicationSpecificInfo")]
        public ApplicationSpecificInfo ApplicationSpecificInfo { get; set; }
    }
    [TranspilationSource]
    public sealed class ApplicationSpecificInfo {
        /// <summary>
        /// These three elements carry their own namespace, distinct from the unqualified root, so
        /// the XML must qualify them for them to bind.
        /// </summary>
        [XmlElement("userID", Namespace = "http://www.vendorname/product/release")]
        public string UserId { get; set; }
        [XmlElement("password", Namespace = "http://www.vendorname/product/release")]
        public string Password { get; set; }
        [XmlElement("pbxDomain", Namespace = "http://www.vendorname/product/release")]
        public string PbxDomain { get; set; }
    }
}
