namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    
    
    /// <summary>
    /// The household the account belongs to, which the web's Account carries beyond this contract's members.
    /// </summary>
    public partial class Account {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.HouseholdId HouseholdId { get; set; }
    }
}
