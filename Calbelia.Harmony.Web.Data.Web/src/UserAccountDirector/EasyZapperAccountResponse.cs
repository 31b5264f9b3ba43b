/*
 * Data contract reply stating whether an account is available, how many devices and activities it
 * has, and a platform unit description. The explicit Namespace fixes the XML namespace these
 * members serialize under.
 */
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class EasyZapperAccountResponse
    {
        [DataMember]
        public bool AccountAvailable { get; set; }
        [DataMember]
        public int DevicesCount { get; set; }
        [DataMember]
        public int ActivitiesCount { get; set; }
        [DataMember]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UnitDescription Unit{ get; set; }
    }
}
