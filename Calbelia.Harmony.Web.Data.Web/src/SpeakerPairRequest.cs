using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Works like IPPairRequest, except that pin is a nested SpeakerIPPairPin with username and
    /// password instead of a string. Json.NET leaves deviceId and pin out when they are null.
    /// </summary>
    [DataContract(Name="data")]
    public class SpeakerIPPairRequest
    {
        [DataMember]
        public string uid { get; set; }
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string deviceId { get; set; }
        [DataMember]
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SpeakerIPPairPin pin { get; set; }
    }

    /// <summary>
    /// Username and password object that fills the pin member of SpeakerIPPairRequest.
    /// </summary>
    [DataContract(Name="pin")]
    public class SpeakerIPPairPin
    {
        [DataMember]
        public string username { get; set; }
        [DataMember]
        public string password { get; set; }
    }
}
