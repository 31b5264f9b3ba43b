using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A home-automation hub (gateway) of the automation configuration, keyed by its id in
    /// AutomationConfig.gateways. Member names are kept lower-case as they are on the wire.
    /// </summary>
    [DataContract]
    public class AutomationGateway : AWebDataObject
    {
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string type { get; set; }

        [DataMember]
        public string status { get; set; }

        [DataMember]
        public string udn { get; set; }

        [DataMember]
        public string urlBase { get; set; }

        [DataMember]
        public string secret { get; set; }

        [DataMember]
        public string product { get; set; }

        [DataMember]
        public string bridgeUrlBase { get; set; }

        [DataMember]
        public string deviceInterface { get; set; }
    }
}
