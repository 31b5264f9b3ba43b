/*
 * Data contract request to move devices and activities. It holds a map from source accounts to the
 * device ids chosen from each, plus the target household and the source and target accounts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector {
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class MigrateHarmonyPlatformDevicesAndActivitiesRequest {
        /// <summary>
        /// Dictionary keys are unique, so each source account appears at most once, with a single
        /// list of its devices.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.IDictionary<AccountId, System.Collections.Generic.IList<DeviceId>> sourceAccountIdDeviceIdsCollection { get; set; }
        [DataMember]
        public HouseholdId targetHouseholdId { get; set; }
        [DataMember]
        public AccountId sourceAccountId { get; set; }
        [DataMember]
        public AccountId targetAccountId { get; set; }
    }

}
