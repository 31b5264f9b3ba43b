/*
 * Data contract reply to a migration. It reports the platform status, the source and target
 * accounts and households, a string log, how many gateways, devices and activities were added or
 * moved, and whether favorites moved.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector {
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class MigrateHarmonyPlatformDevicesAndActivitiesResponse {
        [DataMember]
        public HarmonyPlatform.UserAccountDirector.Status Status { get; set; }
        [DataMember]
        public AccountId SourceAccountId { get; set; }
        [DataMember]
        public HouseholdId Household { get; set; }
        /// <summary>
        /// This is a concrete Dictionary keyed by string, so each key holds exactly one message.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> LogCloneStatus { get; set; }

        [DataMember]
        public AccountId targetAccountId { get; set; }

        [DataMember]
        public HouseholdId targetHouseholdId { get; set; }
        /// <summary>
        /// These counts are value types. If the sender leaves them out, they read as 0, and
        /// IsFavoritesMigrated reads as false.
        /// </summary>
        [DataMember]
        public int NoOfGatewaysAdded { get; set; }
        [DataMember]
        public int NoOfMigratedDevices { get; set; }
        [DataMember]
        public int NoOfMigratedActivities { get; set; }
        [DataMember]
        public bool IsFavoritesMigrated { get; set; }
    }

}
