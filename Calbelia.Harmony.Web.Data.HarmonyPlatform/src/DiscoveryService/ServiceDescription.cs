/*
 * Holds one service entry, filled by the data contract serializer from discovery replies; unlike
 * Services, it raises no change notifications.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService {
    using System.Runtime.Serialization;
    
    
    [DataContract]
    public partial class ServiceDescription
    {
        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Address { get; set; }
    }
}
