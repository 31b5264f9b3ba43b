/*
 * Serializable record for one service returned by discovery. HarmonyPlatformServices keeps these
 * in its identifier-keyed map and reads only Address when building clients.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery
{
    [DataContract]
    public class ServiceDescription
    {
        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Address { get; set; }
    }
}
