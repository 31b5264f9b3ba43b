using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    /// <summary>
    ///   This 'calss' exists so that we can get mobile to generate the correct code for us.
    ///   it is deserialized from a an array of these responses. we've had to add it as a class because
    ///   mobile can't parse an SL type that is a list.
    /// </summary>
    public class ServiceResponseCollection
    {
        /// <summary>
        /// Holds the array of replies as a single object so it can be deserialized as a class
        /// rather than as a bare list.
        /// </summary>
        public List<ServiceResponse> responses { get; set; }
    }

    public class ServiceUserState
    {
        public string Uri { get; set; }
        public string LtcpDropPath { get; set; }
    }

    [DataContract]
    public class ServiceResponse
    {
        /// <summary>
        /// The contract names are the wire keys and must match the service exactly, including the
        /// mixed case of "cache-Control".
        /// </summary>
        [DataMember(Name = "cache-Control")]
        public string CacheControl { get; set; }

        [DataMember(Name = "body-type")]
        public string BodyType { get; set; }

        [DataMember(Name = "etag")]
        public string Etag { get; set; }

        [DataMember(Name = "uri")]
        public string Uri { get; set; }

        [DataMember(Name = "statusCode")]
        public string StatusCode { get; set; }

        /// <summary>
        /// Left as object because the payload shape differs per reply; callers must cast or convert
        /// it themselves.
        /// </summary>
        [DataMember(Name = "resource")]
        public object Resource { get; set; }
    }
}
