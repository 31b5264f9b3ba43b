/*
 * Pairing request under the contract name 'data'. Json.NET leaves deviceId, pin and renewpin out
 * of its output when they are null.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Name="data")]
    public class IPPairRequest
    {
        /// <summary>
        /// uid has no null-value setting, so with default settings it is written even when it is
        /// null.
        /// </summary>
        [DataMember]
        public string uid { get; set; }
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string deviceId { get; set; }
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string pin { get; set; }
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string renewpin{ get; set; }

    }
}
