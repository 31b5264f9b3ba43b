/*
 * Gateway describes a gateway as a data contract, and every member is marked DataMember.
 * DataMember serves contract-based serializers, and JsonProperty tells Json.NET to leave out null
 * values, so any unset field is missing from the JSON rather than written as null. A partly filled
 * Gateway therefore serializes with only the fields that were set. NestGatewayPairRequest carries
 * a Gateway inside a pairing request, and NestAuthorizationDetails carries one alongside its
 * authorization URIs and House list, so changing a member here changes both payloads.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Represents a Nest Gateway
    /// </summary>
    [DataContract]
    public class Gateway
    {
        /// <summary>
        /// Get/set name
        /// “headquarters”
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string name { get; set; }
        /// <summary>
        /// Get/set type
        /// “com.nest.thermostat”
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string type { get; set; }
        /// <summary>
        /// Get/set udn
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string udn { get; set; }
        /// <summary>
        /// Get/set urlBase
        /// “http://base.nest.com"  
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string urlBase { get; set; }
        /// <summary>
        /// Get/set product
        /// “Thermostat” 
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string product { get; set; }
        /// <summary>
        /// Get/set manufacturer
        /// “nest” 
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string manufacturer { get; set; }
        /// <summary>
        /// Get/set model
        /// “nesttherm10" 
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string model { get; set; }
        /// <summary>
        /// Get/set status
        /// “online" 
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string status { get; set; }
        /// <summary>
        /// Get/set structureId
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string structureId { get; set; }
        /// <summary>
        /// Get/set locationId
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string locationId { get; set; }
        /// <summary>
        /// Get/set bridgeUrlBase - Address that this Nest Gateway is accessible at. Used for callbacks for returning results from
        /// an async request
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string bridgeUrlBase { get; set; }
        /// <summary>
        /// Gets or sets backendUrlBase - The URL used for oAuth2 requests
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string backendUrlBase { get; set; }
        /// <summary>
        /// Gets or sets the GlobalCache bridgeId assigned to this Nest Gataway
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string bridgeId { get; set; }
    }

    /// <summary>
    /// Contract-based serializers take 'data' as this type's name, and Json.NET writes no root
    /// name, so the object comes out as a bare object holding only gatewayId. Unlike Gateway's
    /// members, gatewayId has no null-value setting, so with default Json.NET settings a null is
    /// written out.
    /// </summary>
    [DataContract(Name = "data")]
    public class GatewayId
    {
        /// <summary>
        /// Get/set the gatewayId that this device is associated with
        /// </summary>
        [DataMember]
        public string gatewayId { get; set; }
    }
}
